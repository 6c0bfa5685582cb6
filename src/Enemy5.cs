/*
 * Drives a patrolling enemy that speeds up when it sees the player. Each Update flips at a
 * FrontCheck marker, else sets speed 9 when the player is in the box at posA, else jumps with a
 * force and turns round when the player is behind, else walks at speed 3. FixedUpdate applies
 * localScale.x times speed as horizontal velocity. LifeEnemy5 only lowers HP, with no hit sound.
 */
using UnityEngine;

public class Enemy5 : MonoBehaviour {

    [Header("RECOMPENSA")]
    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public float porcentagemDrop;
    public float valorXp;

    [Header("MECÂNICA")]
    public float speed;
    public bool facingRight;
    private Rigidbody2D rb;
    private bool dead;
    public int HP;
    public GameObject prefabDead;
    private Transform frontCheck;
    private bool ScaleEnemy;
    private bool playerCheck;
    public Transform posA;
    public Vector2 medidaColisorFrente;
    public float boxRadiusX;
    private Transform detectPlayerBehind;
    private bool detectBehind;
    public Vector2 jumpAttack;
    public float forceJump;


    void Start ()
    {
        // The box is boxRadiusX wide and one unit tall, replacing any size set in the Inspector.
        medidaColisorFrente = new Vector2(boxRadiusX, 1);
        rb = GetComponent<Rigidbody2D > ();
        detectPlayerBehind = transform.Find("E5DetectPlayerBehind").transform;
        dead = false;
        ScaleEnemy = false;
        frontCheck = transform.Find("FrontCheck").transform;
    }

    void Update()
    {
        ScaleEnemy = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));
       playerCheck = Physics2D.OverlapBox(posA.position, medidaColisorFrente, 2, 1 << LayerMask.NameToLayer("Player"));
      
        detectBehind = Physics2D.Linecast(transform.position, detectPlayerBehind.position, 1 << LayerMask.NameToLayer("Player"));

        if (ScaleEnemy) {
                Flip();
        } else if (playerCheck) {
                speed = 9;
        } else if (detectBehind) {
            rb.AddForce(jumpAttack * forceJump);                
            Flip(); 
        } else {
            speed = 3;
        }

        if (HP <= 0 && !dead) {
            // porcentagemDrop is a float here, so 12.5 drops on integer rolls 0 through 12,
            // thirteen chances in a hundred.
            if (Random.Range(0, 100) < porcentagemDrop) {
                foreach (GameObject prefab in prefabsItensDroped) {
                    Instantiate(prefab, posItensDroped.position, posItensDroped.rotation);
                }
                Death();
            } else {
                Death();
            }
        }
    }
    private void FixedUpdate() {
        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * speed, GetComponent<Rigidbody2D>().velocity.y);
        
    }
    void Death() {
        Instantiate(prefabDead, transform.position, transform.rotation);
        PlayerXp.coletaPontosXp += valorXp;
        Destroy(gameObject);
    }
    public void LifeEnemy5(int damage) {
        HP = HP - damage;
    }
    public void Flip() {
        facingRight = !facingRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;

    }
    private void OnDrawGizmosSelected() {
        // Draws the detection box at posA in the editor while selected; before Start runs it uses
        // the Inspector size.
        Gizmos.DrawWireCube(posA.position, medidaColisorFrente);
    }
}
