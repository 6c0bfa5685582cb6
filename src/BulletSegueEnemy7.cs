/*
 * Moves this object toward the PlayerController found at start, at moveSpeed units per second, but
 * only while a collider on the layer named Player lies within ranger of it.
 */
using UnityEngine;

public class BulletSegueEnemy7 : MonoBehaviour
{ 
    private PlayerController pc;
    public float ranger;
    public float moveSpeed;
    private bool playerCheck;
 
    void Start(){

        pc = FindObjectOfType<PlayerController>();    
    }


    void Update(){

        playerCheck = Physics2D.OverlapCircle(transform.position, ranger, 1 << LayerMask.NameToLayer("Player"));

        if (playerCheck && pc != null) {
            transform.position = Vector2.MoveTowards(transform.position, pc.transform.position, moveSpeed * Time.deltaTime);
        }
        
    }
}
