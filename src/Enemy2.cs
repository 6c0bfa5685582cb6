/*
 * Drives a melee enemy that chases the player and attacks up close. Each Update tests whether a
 * playerLayer collider is within playerRange and measures the distance to the PlayerController.
 * Within limiteContato it stops and, on a shared timer, spawns the level 1 or level 2 attack
 * prefab; otherwise it walks toward the player at one unit per second while the player is in
 * range. LifeEnemy2 lowers HP, and the next Update with HP at or below zero runs the drop roll and
 * Death.
 */
using UnityEngine;

public class Enemy2 : MonoBehaviour {

    [Header("Recompensa")]
    public int porcentagemDrop;
    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public float valorXp;

    [Header("Mecanismo")]
    public GameObject prefabDead;
    private PlayerController pc;
    private float moveSpeed;
    public LayerMask playerLayer;
    public bool playerInRange;
    public float playerRange;
    private Rigidbody2D Rb;
    public int HP;
    private bool dead;
    public float distancia;
    public float limiteContato;
    private float relogioAt;
    public bool lv1;
    public bool lv2;
    public GameObject atacaSensorColisorLV1;
    public float controlleDisparoLV1;
    public GameObject prefabAtaqueLV2;
    public float controlleDisparoLV2;
    public GameObject audioSendoAtacado;
    void Start() {

        pc = FindObjectOfType<PlayerController>();
        Rb = GetComponent<Rigidbody2D> ();
    }

    void Update() {

        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, playerLayer);
        // With no PlayerController (none at Start, or destroyed) the player counts as out of reach.
        distancia = pc != null ? Vector2.Distance(transform.position, pc.transform.position) : float.MaxValue;

        // Both attack checks share relogioAt, so with lv1 and lv2 set, controlleDisparoLV1 2 and
        // controlleDisparoLV2 3, the level 1 attack resets the timer at 2 seconds and the level 2
        // check never reaches 3.
        if (distancia <= limiteContato) {
            relogioAt = relogioAt + Time.deltaTime;
            moveSpeed = 0;
            if (relogioAt >= controlleDisparoLV1 && lv1) {
                Instantiate(atacaSensorColisorLV1, transform.position, transform.rotation);
                relogioAt = 0;
            }
            if (relogioAt >= controlleDisparoLV2 && lv2) {
                Instantiate(prefabAtaqueLV2, transform.position, transform.rotation);
                relogioAt = 0;
            }

        }else {
            if (playerInRange && pc != null) {
                moveSpeed = 1;
                transform.position = Vector3.MoveTowards(transform.position, pc.transform.position, moveSpeed * Time.deltaTime);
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
    public void LifeEnemy2(int damage) {
        HP = HP - damage;
        Instantiate(audioSendoAtacado, transform.position, transform.rotation);

    }
    void Death() {

        Instantiate(prefabDead, transform.position, transform.rotation);
        // Adds to the pending XP, so several kills in one frame add up.
        PlayerXp.coletaPontosXp = PlayerXp.coletaPontosXp + valorXp;
        dead = true;
        Destroy(gameObject);
    }

    private void OnDrawGizmosSelected() {
        // Draws the detection radius in the editor while the object is selected.
        Gizmos.DrawSphere(transform.position, playerRange);
    }
}
