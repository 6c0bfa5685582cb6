/*
 * Drives a patrolling enemy that stops and shoots when the player is ahead. Update flips at a
 * FrontCheck marker, then tests a box at posA rotated by body degrees: while the player is in it
 * the enemy stands still, counts time and spawns a bullet at posBullet each time the count passes
 * controleTempo, switching to the idle eyes; otherwise it shows the moving eyes and walks at speed
 * 2. FixedUpdate turns localScale.x times moveSpeed into horizontal velocity, and damage and drops
 * work as in the other enemies.
 */
using UnityEngine;

public class Enemy6 : MonoBehaviour {

    [Header("Recompensa")]
    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public float valorXp;
    public int porcentagemDrop;

    [Header("Mecanismo")]
    public int HP;
    public bool facingRight;
    private Rigidbody2D Rb;
    public float moveSpeed;
    public Transform frontCheck;
    private bool ScaleEnemy;
    private bool dead;
    public GameObject prefabDead;

    [Header("Ataque")]
    private bool playerCheck;
    public float controleTempo;
    public GameObject prefabBullet;
    public Transform posBullet;
    public GameObject eyesMove;
    public GameObject eyesIdle;
    private float relogioAttack;
    private bool controllerRecuperaMove;

    public float body;
    public float boxRadiusX;
    private Vector2 medidaColisorBox;
    private Transform posA;
    public GameObject audioSendoAtacado;

    void Start() {
        // Box width comes from boxRadiusX; height is fixed at two units.
        medidaColisorBox = new Vector2(boxRadiusX, 2);
        relogioAttack = 0f;
        controllerRecuperaMove = false;
        playerCheck = false;
        ScaleEnemy = false;

        eyesMove.SetActive(true);
        eyesIdle.SetActive(false);
        // A child named posA must exist, or this line throws.
        posA = transform.Find("posA").transform; 
        Rb = GetComponent<Rigidbody2D>();
    }

    void Update() {

        ScaleEnemy = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));
        playerCheck = Physics2D.OverlapBox(posA.position, medidaColisorBox, body, 1 << LayerMask.NameToLayer("Player"));

        if (ScaleEnemy) {
            Flip();
        }
        if (playerCheck) {
            moveSpeed = 0;
            controllerRecuperaMove = true;
            // The count is not reset when the player leaves, so with controleTempo 2, 1.5 seconds
            // of sighting, a break, then 0.6 more seconds fires a shot.
            relogioAttack = relogioAttack + Time.deltaTime;
               if(relogioAttack > controleTempo) {
                // The eyes switch to idle only once the first shot fires, not when the enemy
                // stops.
                eyesMove.SetActive(false);
                eyesIdle.SetActive(true);
                Instantiate(prefabBullet, posBullet.position, posBullet.rotation);
                relogioAttack = 0f;
                }
        } else if (!playerCheck) {
            eyesMove.SetActive(true);
            eyesIdle.SetActive(false);
                moveSpeed = 2;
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
    private void FixedUpdate() {
        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
    }

    public void LifeEnemy6(int damage) {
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
