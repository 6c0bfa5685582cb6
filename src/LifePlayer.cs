/*
 * Player health. LifeGetSet holds the current life. LifePlayerMetodo subtracts damage, redraws the
 * icons through LifeController and plays the hit sound. LifeLevelUp sets a new life value and
 * redraws. Setting the static chaveImunidadePlayer starts a short immunity, during which Update
 * retags the object. When life reaches zero, Update respawns through SpawnCheckin.CheckPoint,
 * spawns the death effect and refills life from the saved LifePlayer value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LifePlayer : MonoBehaviour
{
    public static int controleQuantiaLife;
    private int quantiaLife { get; set; } 

    public GameObject[] LifeIcon;
    float contagemEfeitoDead;
    Animator anim;
    public float contadorImunidadePlayer;
    public static bool chaveImunidadePlayer;
    bool chaveImunidade;
     SpawnCheckin spawn;
    public GameObject efeitoDead;
     AudioSource aud;
     public AudioClip playerAtacado;
    void Start()
    {
        spawn = FindObjectOfType<SpawnCheckin>();
        anim = GetComponent<Animator>();
        aud = GetComponent<AudioSource>();
        chaveImunidade = chaveImunidadePlayer =  false;
        contadorImunidadePlayer = 0f;
        contagemEfeitoDead = 0f;
        LifeGetSet = PlayerPrefs.GetInt("LifePlayer");
    }


    void Update()
    {
        // Copying the static into the instance field each frame lets any script start immunity
        // without a reference to this component.
        chaveImunidade = chaveImunidadePlayer;
        Debug.Log(chaveImunidade);
        if(chaveImunidade == true)
        {
            Debug.Log(chaveImunidadePlayer);
            // While tagged Neutro, CompareTag("Player") checks such as the one in AguaSlow no
            // longer match this object.
            gameObject.tag = "Neutro";
            contadorImunidadePlayer += Time.deltaTime;
        }
        // The timer only advances while immune. At 0.4 s the tag, the timer and the static flag
        // are reset together, which takes about 24 frames at 60 fps.
        if (contadorImunidadePlayer >= 0.4f) { gameObject.tag = "Player"; contadorImunidadePlayer = 0f; chaveImunidadePlayer = false; }

        // A hit larger than the remaining life leaves a negative value, which this test still
        // catches. Because life is refilled before LifeController runs, the icons are redrawn with
        // the refilled value.
        if(LifeGetSet <= 0)  { spawn.CheckPoint(); Instantiate(efeitoDead, transform.position, transform.rotation); LifeGetSet = PlayerPrefs.GetInt("LifePlayer"); LifeController(LifeGetSet);}
    }

    public void LifePlayerMetodo(int damage)
    {
        LifeGetSet -= damage;
        LifeController(LifeGetSet);
        // Volume and pitch are set on the shared AudioSource before each hit sound, and they stay
        // set for anything else played from it later.
        aud.volume = 0.2f;
        aud.pitch = 2.15f;
        aud.PlayOneShot(playerAtacado);
    }

    public void LifeLevelUp(int lifeUp) {LifeGetSet = lifeUp; LifeController(LifeGetSet);}
    
    // Public para ser acessado por deferentes metodos
    public int LifeGetSet
    {
        get
        {
            return quantiaLife;
        }
        set
        {
            quantiaLife = value;
        }
    }

    /// <summary>
    /// Only values 0 to 8 have cases. Cases 6 to 8 turn on icons 0 to 2 and leave icons 3 and 4
    /// unchanged. Any other value, such as a negative life, changes no icon. Cases 1 to 5 need at
    /// least five LifeIcon entries.
    /// </summary>
    public void LifeController(int amountLife)
    {
        switch (amountLife)
        {
            case 8:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(true);
                break;
            case 7:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(true);
                break;
            case 6:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(true);
                break;
            case 5:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(true);
                LifeIcon[3].SetActive(true);
                LifeIcon[4].SetActive(true);
                break;
            case 4:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(true);
                LifeIcon[3].SetActive(true);
                LifeIcon[4].SetActive(false);
                break;
            case 3:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(true);
                LifeIcon[3].SetActive(false);
                LifeIcon[4].SetActive(false);
                break;
            case 2:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(true);
                LifeIcon[2].SetActive(false);
                LifeIcon[3].SetActive(false);
                LifeIcon[4].SetActive(false);
                break;
            case 1:
                LifeIcon[0].SetActive(true);
                LifeIcon[1].SetActive(false);
                LifeIcon[2].SetActive(false);
                LifeIcon[3].SetActive(false);
                LifeIcon[4].SetActive(false);
                break;
            case 0:
                foreach(var  i in LifeIcon)
                {
                    i.SetActive(false);
                }
                break;
        }
    }

    private void OnCollisionEnter2D(Collision2D col) {
        
         // Touching a layer-12 object sets life to 0 whatever the immunity state, so the respawn
         // runs in the next Update.
         if(col.gameObject.layer == 12) { LifeGetSet = 0;}
    }


}
