/*
 * Runs a walking boss that turns whenever a linecast to frontCheck hits the FrontCheck layer. On
 * each 8-second relogio cycle it stops at second 5 and swaps its eye objects. From second 7 it
 * spawns a bullet every frame until second 8, then walks on at the stored speed. Life thresholds
 * swap the cloud stage at 20 and, at 10, switch on the lightning cloud through the static
 * NuvemRaioBoss2.ativaRaio. At zero it switches that cloud off and runs Death.
 */
using UnityEngine;
using UnityEngine.UI;



public class Boss2 : MonoBehaviour
{
    public Slider BossLifeSlide;
    public float lifeBoss;
    private BoxCollider2D bossBody;
    public float moveSpeed;
    public bool scaleEnemy;
    public Transform frontCheck;
    public bool facingRight;
    private Rigidbody2D rb;
    public GameObject olho2;
    public GameObject olho1;
    private float relogio;
    public float controleRetornoSpeed;
    public GameObject bullet;
    public Transform posBullet;
    public bool dead;
    public GameObject prefabDead;
    public float valorXp;
    public GameObject[] EtapaNuvens;
    public bool ativaBossNuvemRaio;
    public GameObject nuvemBoss2;
    private float relogioNuvemBoss2;
    public GameObject prefabPortalFinal;
    public Transform posPortalFinal;
    public GameObject audioSendoAtacado;
    



    // Start is called before the first frame update
    void Start()
    {
        EtapaNuvens[1].SetActive(false);
        EtapaNuvens[0].SetActive(true);
        nuvemBoss2.SetActive(false);
        ativaBossNuvemRaio = false;
        dead = false;
        scaleEnemy = false;
        rb = GetComponent<Rigidbody2D>();
        BossLifeSlide.value = lifeBoss;

    }

    // Update is called once per frame
    void Update()
    {
        BossLifeSlide.value = lifeBoss;

        // The named layer is turned into a bit mask. The returned hit converts to true when the
        // line crosses a collider on that layer.
        scaleEnemy = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));
        if (scaleEnemy)
        {
            Flip();
            
            
                
        }

        relogio += Time.deltaTime;

        transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);

        // Example cycle: it walks from 0 to 5 seconds and stands with olho2 shown from 5 to 7.
        // From 7 to 8 it spawns one bullet per frame, then relogio returns to 0.
        if (relogio >= 5)
        {
            

            moveSpeed = 0;

            olho1.SetActive(false);
            olho2.SetActive(true);
            if (relogio >= 7)
            {
                Instantiate(bullet, posBullet.position, posBullet.rotation);
            }
            if (relogio >= 8)
            {
                // controleRetornoSpeed holds the walking speed stored by the last Flip, so the
                // boss resumes in its current direction.
                moveSpeed = controleRetornoSpeed;
                controleRetornoSpeed = moveSpeed;
                olho1.SetActive(true);
                olho2.SetActive(false);
                relogio = 0;
            }
            
        }

        // Both thresholds are checked every frame and nothing here reverts them. Below 10 the
        // second cloud stage and the lightning cloud are both active.
        if(lifeBoss <= 20f)
        {
            EtapaNuvens[1].SetActive(true);
            EtapaNuvens[0].SetActive(false);
        }

        if (lifeBoss <= 10f)
        {
            NuvemRaioBoss2.ativaRaio = true;
            nuvemBoss2.SetActive(true);
        }

        // The dead flag stops Death from running twice before Destroy takes effect at the end of
        // the frame.
        if(lifeBoss <= 0 && !dead)
        {
            nuvemBoss2.SetActive(false);
            NuvemRaioBoss2.ativaRaio = false;
            Death();
        }

    }

    /// <summary>
    /// Mirrors the sprite and reverses speed, storing it so the post-attack resume keeps this
    /// direction; during the pause (speed 0) the stored speed is reversed instead.
    /// </summary>
    void Flip()
    {
        facingRight = !facingRight;
        Vector3 scaleEne = transform.localScale;
        scaleEne.x *= -1;
        moveSpeed *= -1;
        controleRetornoSpeed = moveSpeed != 0 ? moveSpeed : -controleRetornoSpeed;
        transform.localScale = scaleEne;
        
    }

    public void LifeBoss2(int damage)
    {
        lifeBoss -= damage;
        // Every hit also spawns the hurt-sound prefab at the boss position.
        Instantiate(audioSendoAtacado, transform.position, transform.rotation);
    }

    void Death()
    {
        dead = true;

        Instantiate(prefabPortalFinal, posPortalFinal.position, posPortalFinal.rotation);

        Instantiate(prefabDead, transform.position, transform.rotation);

        PlayerXp.coletaPontosXp += valorXp;
       
        Destroy(gameObject);
        

    }

    
}
