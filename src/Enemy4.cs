/*
 * Drives a walking enemy that charges and self-destructs. FixedUpdate sets velocity from
 * localScale.x times moveSpeed, refreshes the detection checks and the distance to the player,
 * then picks behaviour: within limiteContato it stands still; with the player in the box at posA
 * it starts the fuse, shows the spark object and sets moveSpeed to -8, moving against the way its
 * scale points; otherwise it flips at a player behind or a FrontCheck marker. Update advances the
 * fuse and, once it reaches tempoExplode, spawns the explosion prefab and destroys the object with
 * no XP or drops, unlike death by damage.
 */
using UnityEngine;

public class Enemy4 : MonoBehaviour {

    [Header("Recompensa")]
    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public int porcentagemDrop;
    public float valorXp;

    [Header("Mecanismo")]
    public bool facingRight;
    public int HP;
    private Rigidbody2D Rb;
    public float moveSpeed;
    private bool dead;
    public float tempoVirar;
    public float relogioAutoDestroi;
    public GameObject prefabAutoExplosion;
    public GameObject prefabDead;
    private bool playerCheck;
    public float boxRadiusX;
    private Vector2 medidaColisorFrente;
    private Transform posA;
    public GameObject ativaFaisca;
    public float tempoExplode;
    private bool ativaContagemParaExplodir;
    private bool front;
    private Transform frontCheck;
    private Transform detectPlayerBehind;
    private bool detectBehind;
    private Transform localplayer;
    public float limiteContato;
    public float distancia;
    private PlayerController player;
    public GameObject audioSendoAtacado;

    void Start() {
        ativaContagemParaExplodir = false;
        medidaColisorFrente = new Vector2(boxRadiusX, 2);
        ativaFaisca.SetActive(false);
        front = false;
        playerCheck = false;
        detectBehind = false;
        Rb = GetComponent<Rigidbody2D>();
        relogioAutoDestroi = 0f;
        // Children named posA, DetectPlayerBehind and FrontCheck must exist, since Find returning
        // null makes these lines throw.
        posA = transform.Find("posA").transform;
        detectPlayerBehind = transform.Find("DetectPlayerBehind").transform;
        frontCheck = transform.Find("FrontCheck").transform;
        // With no PlayerController (none, or destroyed) FixedUpdate counts the player as out of reach.
        player = FindObjectOfType<PlayerController>();
    }

    void Update() {
        // Once started, the fuse never stops, even if the player leaves the box.
        if (ativaContagemParaExplodir) {
            relogioAutoDestroi = relogioAutoDestroi + Time.deltaTime;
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
        } else if (relogioAutoDestroi >= tempoExplode && !dead) {
            DeathExplosion();
        }
    }
    private void FixedUpdate() {

        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);

        playerCheck = Physics2D.OverlapBox(posA.position, medidaColisorFrente, 2, 1 << LayerMask.NameToLayer("Player"));
        detectBehind = Physics2D.Linecast(transform.position, detectPlayerBehind.position, 1 << LayerMask.NameToLayer("Player"));
        front = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));
        distancia = player != null ? Vector2.Distance(transform.position, player.transform.position) : float.MaxValue;
        
        if (distancia <= limiteContato) {
            // This does not stop the fuse, and the velocity for this step was already set above
            // from the old moveSpeed, so the stop takes effect on the next physics step.
            moveSpeed = 0;
        } else { 

            if (playerCheck) {
                ativaContagemParaExplodir = true;
                ativaFaisca.SetActive(true);
                moveSpeed = -8;
            } else if (detectBehind) {
                     Flip();
                 } else if (front) {
                        Flip();
                }
        }
    }
    public void LifeEnemy4(int damage) {
        HP = HP - damage;
        Instantiate(audioSendoAtacado, transform.position, transform.rotation);
    }
    void Death() {
        Instantiate(prefabDead, transform.position, transform.rotation);
        dead = true;
        PlayerXp.coletaPontosXp += valorXp;
        Destroy(gameObject);
    }
    void DeathExplosion() {
        Instantiate(prefabAutoExplosion, transform.position, transform.rotation);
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
