/*
 * Boss projectile that homes toward the player while the player is within playerRange and takes
 * damage through LifeEnemy2. At zero HP it adds argolas to the bank, spawns the first
 * prefabArgola, adds valorXp to PlayerXp and destroys itself. Hitting an object on layer 9
 * destroys both objects.
 */
using UnityEngine;


    public class BulletBoss1 : MonoBehaviour
{
    private  PlayerController pc;
    public float moveSpeed;
    
    public  LayerMask playerLayer;
    public  bool playerInRange;
    public  float playerRange;

    Rigidbody2D Rb;

    public  float impactoForca;
    public  int HP;

    private bool dead;

    // Argolas em casos de morte
    public  GameObject[] prefabArgola;
    public  int quantiaDoadaArgola;

    public  float valorXp;
    

    // Start is called before the first frame update
    void Start()
    {
        pc = FindObjectOfType<PlayerController>();
        Rb =  GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
       
        // OverlapCircle returns a collider or null, and the conversion to bool makes this true
        // only when some collider on playerLayer is inside the circle.
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, playerLayer);
        if(playerInRange == true && pc != null){

            transform.position = Vector3.MoveTowards(transform.position , pc.transform.position , moveSpeed * Time.deltaTime); 
        }
        // The dead flag stops the payout from running again in later frames, because Destroy only
        // takes effect at the end of the frame.
        if(HP <= 0 && !dead) 
        { 
            ArgolasBanco.argolaColetada += quantiaDoadaArgola;
            Instantiate(prefabArgola[0], transform.position, transform.rotation);    
            Death();
        }

    }
    
    public void LifeEnemy2(int damage)
    {
        HP -= damage;
    }
    void Death()
    {
        Destroy(gameObject);
        PlayerXp.coletaPontosXp += valorXp;
        dead = true;
    }
    private void OnDrawGizmosSelected() {
        Gizmos.DrawSphere(transform.position, playerRange);
    }

    private void OnCollisionEnter2D(Collision2D col) 
    {
        if(col.gameObject.layer == 9) { Destroy(col.gameObject); Destroy(gameObject);}
    }
}
