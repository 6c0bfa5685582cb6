/*
 * Drives a stationary shooter enemy: Update counts time and spawns a bullet prefab at
 * posicaoDisparo whenever the count reaches the current interval, then picks the next interval at
 * random. Damage arrives through LifeEnemy1, which lowers HP and spawns a hit sound object; the
 * next Update that sees HP at or below zero may drop items, then Death spawns the corpse prefab,
 * adds XP and destroys the object.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour {

    [Header("Recompensa")]
    public int porcentagemDrop;

    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public float valorXp;
   
    [Header("Mecaninca")]
    public GameObject prefabDead;
    private float Relogio;
    private float controleTempo;
    public Rigidbody2D prefabBullet;
    public Transform posicaoDisparo;
    public float speedBullet;
    public float tempoDisparoMin;
    public float tempoDisparoMax;

    public bool facingRight;
    public int HP;
    private Rigidbody2D Rb;
    private bool dead;

    public GameObject audioSendoAtacado;


    void Start() {

        Rb = GetComponent<Rigidbody2D> ();
       
        // The first shot waits five seconds; only later intervals come from the tempoDisparoMin to
        // tempoDisparoMax range.
        controleTempo = 5f;

    }
    private void Update() {

        Relogio = Relogio + Time.deltaTime;

        if (Relogio >= controleTempo) {
            controleTempo = Random.Range(tempoDisparoMin, tempoDisparoMax);
            Instantiate(prefabBullet, posicaoDisparo.position, posicaoDisparo.rotation);
            Relogio = 0;
        }
        
        if (HP <= 0 && !dead) {
            // The roll runs from 0 to 99, so porcentagemDrop 100 always drops and 0 or less never
            // does. A successful roll drops every prefab in the list.
            if (Random.Range(0, 100) < porcentagemDrop) {
                foreach (GameObject prefab in prefabsItensDroped) {
                    Instantiate(prefab, posItensDroped.position, posItensDroped.rotation);
                }
                Death();
            }else {
                Death();
            }
        }
    }
    public void LifeEnemy1(int damage) {
        HP = HP - damage;
        Instantiate(audioSendoAtacado, transform.position, transform.rotation);
    }
    void Death(){

        Instantiate(prefabDead, transform.position, transform.rotation);
        // dead blocks a second death, since Destroy only removes the object at the end of the
        // frame.
        dead = true;
        // Adds to the pending XP, so two kills in the same frame both count.
        PlayerXp.coletaPontosXp += valorXp;
        Destroy(gameObject);
    }


}
