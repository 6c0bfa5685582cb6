/*
 * Enemy that moves toward the player while any collider on playerLayer is within playerRange. It
 * destroys itself once LifeEnemy2 brings HP to zero. Unlike BulletBoss1, it gives no argolas or
 * XP.
 */
using UnityEngine;

public class PowerPlayer : MonoBehaviour
{
    private  PlayerController pc;
    public float moveSpeed;
    
    public  LayerMask playerLayer;
    public  bool playerInRange;
    public  float playerRange;

    public  float impactoForca;
    public  int HP;

    private bool dead;

    // Start is called before the first frame update
    void Start()
    {
        pc = FindObjectOfType<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
       
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, playerLayer);
         
        // MoveTowards limits each step to moveSpeed times deltaTime, so the speed is in units per
        // second and the enemy stops on the player's position instead of overshooting it.
        if(playerInRange){transform.position = Vector3.MoveTowards(transform.position , pc.transform.position , moveSpeed * Time.deltaTime); }
        if(HP <= 0 && !dead) { Death();}

    }
    
    public void LifeEnemy2(int damage)
    {
        HP -= damage;
    }

    void Death()
    {
        Destroy(gameObject);
        dead = true;
    }
    private void OnDrawGizmosSelected() {
        Gizmos.DrawSphere(transform.position, playerRange);
    }

    
}
