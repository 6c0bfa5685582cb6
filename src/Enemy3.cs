/*
 * Drives a patrolling enemy that lunges at the player. FixedUpdate sets horizontal velocity to
 * localScale.x times moveSpeed, so Flip, which negates that scale, also reverses the walk. Update
 * flips at a FrontCheck-layer marker ahead or at a player behind, then runs a cycle: when the
 * player is in the box at posA and an attack is ready it stops, after one second jumps with a
 * force and spawns prefabPum, then walks for four seconds before another attack can start. Damage
 * and death follow the same pattern as the other enemies.
 */
using UnityEngine;

public class Enemy3 : MonoBehaviour {

    [Header("Recompensa")]
    public float valorXp;

    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public int porcentagemDrop;

    [Header("Mecanismo")]
    public int HP;
    private Rigidbody2D Rb;
    public float moveSpeed;
    public Transform frontCheck;
    private bool ScaleEnemy;
    public bool facingRight;
    private bool dead;
    public GameObject prefabDead;
    public float tempoVirar;
    
    private bool playerCheck;

    [Header("Ataque")]
    public Vector2 jumpAttack;
    public float forceJump;
    private bool retornoAttack;
    private float relogioRetornoAttack;
    private float relogioAttack;
    public GameObject prefabPum;
    public Transform posPum;
    private bool controllerRecuperaMove;
    public float boxRadiusX;
    private Vector2 medidaColisorBox;
    public Transform posA;
    public GameObject audioSendoAtacado;
    private Transform detectPlayerBehind;
    private bool detectBehind;

    void Start() {
        // The detection box is boxRadiusX wide and two units tall.
        medidaColisorBox = new Vector2(boxRadiusX, 2);
        controllerRecuperaMove = false;
        detectBehind = false;
        // Children named exactly E3DetectPlayerBehind and posA must exist, since Find returning
        // null makes these lines throw.
        detectPlayerBehind = transform.Find("E3DetectPlayerBehind").transform;
        relogioRetornoAttack = 0f;
        relogioAttack = 0f;
        retornoAttack = true;
        playerCheck = false;
        ScaleEnemy = false;
        posA = transform.Find("posA").transform;
        Rb = GetComponent<Rigidbody2D>();
    }
    private void FixedUpdate() {
        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
    }

    void Update() {

        ScaleEnemy = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));
        detectBehind = Physics2D.Linecast(transform.position, detectPlayerBehind.position, 1 << LayerMask.NameToLayer("Player"));
        // The box is tested rotated by 2 degrees.
        playerCheck = Physics2D.OverlapBox(posA.position, medidaColisorBox, 2, 1 << LayerMask.NameToLayer("Player"));

        if (ScaleEnemy) {
            Flip();
        } else if (detectBehind) {
                Flip();
        }
        if (playerCheck && retornoAttack) {
            moveSpeed = 0;
            controllerRecuperaMove = true;
            relogioAttack = relogioAttack + Time.deltaTime;
               // relogioAttack keeps its count if the player leaves the box before the one second
               // is up, so a later sighting resumes from that count.
               if(relogioAttack > 1f) {
                Rb.AddForce(jumpAttack* forceJump);
                Instantiate(prefabPum, posPum.position, posPum.rotation);
                retornoAttack = false;
                controllerRecuperaMove = false;
                relogioAttack = 0f;
                }
        }else if (!playerCheck && controllerRecuperaMove) {
            moveSpeed = 2;
        }else if (!retornoAttack) {
            moveSpeed = 2;
            // After a jump this lock counts four seconds whether or not the player is in the box;
            // a sighting two seconds after a jump triggers nothing until the count passes four.
            relogioRetornoAttack = relogioRetornoAttack + Time.deltaTime;
            if (relogioRetornoAttack > 4f) {
                retornoAttack = true;
                relogioRetornoAttack = 0f;
            }
        }

            if (HP <= 0 && !dead) {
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
    public void LifeEnemy3(int damage) {
        HP = HP - damage;
        Instantiate(audioSendoAtacado, transform.position, transform.rotation);
    }
    void Death() {
        Instantiate(prefabDead, transform.position, transform.rotation);
        PlayerXp.coletaPontosXp += valorXp;
        dead = true;
        Destroy(gameObject);

    }

    public void Flip() {
        facingRight = !facingRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;

    }
}
