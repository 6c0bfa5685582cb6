/*
 * Runs a boss with a life slider, timed cannon fire and two low-life phases. Update counts relogio
 * toward a delay and fires the forward cannon, or the upward cannon once shootUp is set, but only
 * while controleShootEvento is true. At slider values of 30 or less, after more than 10 seconds,
 * the boss drops its collider and cannon, shows spikes and after a 2-second wind-up sets
 * controleMoveBoss so FixedUpdate sweeps it between the posLimite markers. The sweep's end re-arms
 * shooting. At zero life it pays rings, spawns a portal, grants XP and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss1 : MonoBehaviour
{
    public float timeFuncBoss;
    public GameObject efeitoPiscaPiscaCentral;
    public GameObject canhao;

    public GameObject canhaoUp;
    public bool shootUp;
    public GameObject prefabBulletUp;
    public Transform saidaBulletUp;

    public float relogio;
    public int timeDelayMin;
    public int timeDelayMax;
    private int timeDefinido;
    private bool controleShootEvento;
    public GameObject prefabBullet;
    public Transform saidaBullet;
    public GameObject prefabEfeitoDisparo;
    public Slider BossLifeSlide;
    public float lifeBoss;
    private BoxCollider2D bossBody;
    public GameObject spikeBoss;
    private float relogioEfeito;
    public bool facingRight;
    private Rigidbody2D Rb;
    public float moveSpeed;
    public Transform[] posLimite;
    private bool ScaleEnemy;
    public bool controleMoveBoss;
    private bool dead;
    public float tempoVirar;
    public GameObject prefabPortalFinal;
    public Transform posPrefabPorta;
    private bool playerCheck;
    public int quantiaDoadaArgola;
    public GameObject[] prefabArgola;
    public float valorXp;
    

    // Start is called before the first frame update
    void Start()
    {
        relogio = 0;
        timeDefinido = Random.Range(timeDelayMin, timeDelayMax);
        shootUp = false;
        canhao.SetActive(true);
        efeitoPiscaPiscaCentral.SetActive(false);
        controleShootEvento = true;
        timeFuncBoss = 0;
        spikeBoss.SetActive(false);
        BossLifeSlide.value = lifeBoss;
        controleMoveBoss = false;
        Rb = GetComponent<Rigidbody2D>();
        bossBody = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        BossLifeSlide.value = lifeBoss;

        relogio += Time.deltaTime;
        // The delay is rolled at Start and after each shot, and the int overload excludes
        // timeDelayMax, so with min 2 and max 5 a shot fires 2, 3 or 4 seconds after the last.
        Debug.Log(relogio);

        
        // Forward-cannon shots happen only before shootUp is set. After that, the branch below
        // takes over.
        if(relogio >= timeDefinido && controleShootEvento && shootUp == false)
        {
            efeitoPiscaPiscaCentral.SetActive(false);
            bossBody.enabled = true;
            canhao.SetActive(true);
            Shoot();
            
            relogio = 0;
            timeDefinido = Random.Range(timeDelayMin, timeDelayMax);
        }

        // In the upward phase the delay is a fixed 1 second rather than the random roll.
        if(relogio >= 1f && controleShootEvento && shootUp == true)
        {
            efeitoPiscaPiscaCentral.SetActive(false);
            bossBody.enabled = true;
            canhaoUp.SetActive(true);
            Shoot2();
            
            relogio = 0;
        }


        // The dead flag keeps the ring reward from being paid twice if Update runs again before
        // Destroy takes effect at the end of the frame.
        if (lifeBoss <= 0 && !dead)
        {
            ArgolasBanco.argolaColetada += quantiaDoadaArgola;
            Death();
        }

        // timeFuncBoss counts time since the last sweep ended, because RangerBoss resets it. So a
        // new phase can begin only after another 10 seconds.
        timeFuncBoss += Time.deltaTime;

        // Phase one covers slider values from 15 to 30. For example, at life 20 and timeFuncBoss
        // 11, the boss stays untargetable with spikes out while relogioEfeito climbs, then past 2
        // seconds moveSpeed becomes -1 and the sweep starts.
        if (BossLifeSlide.value <= 30f && BossLifeSlide.value >= 15f && timeFuncBoss > 10f && controleMoveBoss == false)
        {
            relogioEfeito += Time.deltaTime;
            bossBody.enabled = false;
            controleShootEvento = false;
            canhao.SetActive(false);
            spikeBoss.SetActive(true);
            if (relogioEfeito > 2f)
            {
                moveSpeed = -1f;
                efeitoPiscaPiscaCentral.SetActive(true);
                controleMoveBoss = true;
            }

            

        }else if(BossLifeSlide.value <= 15f && timeFuncBoss > 10f && controleMoveBoss == false)
        {
            // Phase two covers slider values of 15 or below. It has the same wind-up, a faster
            // sweep at speed 3, and it sets shootUp, which nothing here clears. From then on the
            // boss fires upward every second.
            bossBody.enabled = false;
            shootUp = true;
            canhao.SetActive(false);
            spikeBoss.SetActive(true);
            controleShootEvento = false;
            relogioEfeito += Time.deltaTime;
            if (relogioEfeito > 2f)
            {
                efeitoPiscaPiscaCentral.SetActive(true);
                controleMoveBoss = true;
                moveSpeed = -3f;
            }
        }

        

    }

    void FixedUpdate()
    {
        // The sweep runs only while controleMoveBoss is true. Update sets it at the end of a
        // wind-up, and RangerBoss clears it.
        if (controleMoveBoss == true)
        {
            RangerBoss();
        }
    }

    /// <summary>
    /// This only lowers lifeBoss. The slider, the phase checks and the death check react on the
    /// next Update.
    /// </summary>
    public void LifeBoss1(int damage)
    {
        lifeBoss -= damage;

    }


    void RangerBoss()
    {

        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep. A negative moveSpeed
        // moves the boss left along its local right axis.
        transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);

        // Passing left of posLimite[1] turns the boss back to the right. Passing right of
        // posLimite[0] ends the sweep.
        if (transform.position.x < posLimite[1].position.x)
        {
            spikeBoss.SetActive(true);
            moveSpeed *= -1f;

        }
        else if (transform.position.x > posLimite[0].position.x)
        {
            moveSpeed = 0;
            controleMoveBoss = false;
            spikeBoss.SetActive(false);
            // Clearing both timers makes the next phase wait 10 seconds plus the 2-second wind-up.
            relogioEfeito = 0;
            timeFuncBoss = 0;
            controleShootEvento = true;

        }

        
    }

    void Death()
    {
        dead = true;
        
        Instantiate(prefabPortalFinal, posPrefabPorta.position, posPrefabPorta.rotation);

        // valorXp is added to the static PlayerXp.coletaPontosXp before the boss object is
        // removed.
        PlayerXp.coletaPontosXp  += valorXp;

        Destroy(gameObject);

       

    }

    void Shoot()
    {
        // Each shot spawns the bullet and a muzzle effect at the same outlet transform, and Shoot2
        // does the same at the upper outlet.
        Instantiate(prefabBullet, saidaBullet.position, saidaBullet.rotation);
        Instantiate(prefabEfeitoDisparo, saidaBullet.position, saidaBullet.rotation);
    }

    void Shoot2()
    {
        Instantiate(prefabBulletUp, saidaBulletUp.position, saidaBulletUp.rotation);
        Instantiate(prefabEfeitoDisparo, saidaBulletUp.position, saidaBulletUp.rotation);
    }

}
