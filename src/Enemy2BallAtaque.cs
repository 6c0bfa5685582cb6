/*
 * Homes on the PlayerController found at start: each frame, while a playerLayer collider is within
 * playerRange, it moves straight toward the player at moveSpeed units per second, otherwise it
 * stays put; the gizmo shows that range.
 */
using UnityEngine;

public class Enemy2BallAtaque : MonoBehaviour {
    private PlayerController pc;
    public float moveSpeed;
    public LayerMask playerLayer;
    public bool playerInRange;
    public float playerRange;

    void Start(){

        pc = FindObjectOfType<PlayerController>();
    }

    void Update(){
        
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, playerLayer);
       
       
        if (playerInRange && pc != null) {
            transform.position = Vector3.MoveTowards(transform.position, pc.transform.position, moveSpeed * Time.deltaTime);
        }
    }
 
    private void OnDrawGizmosSelected() {
        Gizmos.DrawSphere(transform.position, playerRange);
    }
}
