/*
 * Purple-magic shooting. Pressing K fires the bullet for the current powerUpControl level when the
 * cooldown has passed and the slider shows at least 10 energy, and each level spends its own
 * energy cost. The static controlePlayerRoxoSlidePower holds the energy and is copied to the
 * slider every frame. PlayerXp sets the static powerUpControl on level-up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class MagiaLevel : MonoBehaviour
{
    // Start is called before the first frame update

    //Acessar o PlayerController
    PlayerController playerCtrl;
    public Rigidbody2D[] prefabBullet;
    public float speedBullet;
    float relogio;
   
    float slideRecover;
    public static float controlePlayerRoxoSlidePower; // Controle Barra slide - PowerMagic Roxo
    public Slider controlePowerSlide; // Variavel que controla todag interação visual do player e da mecanica

    public float controleRecarga;
    public  Transform[] posDisparo;

    public  GameObject prefabEfeitoDisparo;

    public  Transform posEfeito;

    
    
    //SistemaPowerPlayerRoxo
    [SerializeField] // Variavel que recebe o valor do Banco e controla as escolhas do player.
    public  static int powerUpControl;

    void Start()
    {
        playerCtrl = transform.root.GetComponent<PlayerController>();
        controlePlayerRoxoSlidePower = 100f;
        // Energy starts full at 100 on every Start, so it is not kept between scene loads.
        controlePowerSlide.value = controlePlayerRoxoSlidePower;

    }

    // Update is called once per frame
    void Update()
    {
        // The checks below read the slider, not the static, so they see the slider's value for
        // this frame.
        controlePowerSlide.value = controlePlayerRoxoSlidePower;

        relogio += Time.deltaTime;
        // Tecla K controleDisparo
       if(Input.GetKeyDown(KeyCode.K) && relogio >= controleRecarga && controlePowerSlide.value >= 10)
        {
            PowerLevelOpen(powerUpControl);
            

        }
        else
        {
            // Energy recovers in any frame without a shot, including frames where K is pressed
            // with too little energy. The gain is 0.1 per frame: going from 80 to above 99.9 takes
            // about 200 frames, about 3.3 s at 60 fps.
            if(controlePowerSlide.value <= 99.9f) { RecoverEnergy(); }   
        }


    }



    /// <summary>
    /// Levels outside 0 to 4 match no case, so K spends no energy and leaves the cooldown
    /// unchanged.
    /// </summary>
    public void PowerLevelOpen(int level)
    {
        switch(level)
        {
            case 0:
                Debug.Log("PlayerPoderes0");
                MagicLevel0();
            break;
            case 1:
                Debug.Log("PlayerPoderes1");
                MagicLevel1();
            break;
            case 2:
                Debug.Log("PlayerPoderes2");
                MagicLevel2();
            break;
            case 3:
                Debug.Log("PlayerPoderes3");
                MagicLevel3();
            break;
            case 4:
                Debug.Log("PlayerPoderes4");
                MagicLevel4();
            break;
        }
    }
    /// <summary>
    /// Energy costs per level are 20, 15, 10, 20 and 15. Each level resets relogio, so the next
    /// shot waits controleRecarga seconds.
    /// </summary>
    public void MagicLevel0()
    {
        controlePlayerRoxoSlidePower -= 20f;
        Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
        Disparos(0, 0);
        relogio = 0f;
    }

    public void MagicLevel1()
    {
        controlePlayerRoxoSlidePower -= 15f;
        Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
        Disparos(1, 0);
        relogio = 0f;
    }

    public void MagicLevel2()
    {
        controlePlayerRoxoSlidePower -= 10f;
        Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
        Disparos(2, 0);
        relogio = 0f;
    }

    public void MagicLevel3()
    {
        controlePlayerRoxoSlidePower -= 20f;
        Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
        Disparos(3, 0);
        relogio = 0f;
    }

    public void MagicLevel4()
    {
        controlePlayerRoxoSlidePower -= 15f;
        Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
        Disparos(4 , 0);
        relogio = 0f;
    }


    void Disparos(int power,int pos) // Escolha do power up- >> Disparo do prefab.
    {
        if (playerCtrl.facingRight)
        {
            Rigidbody2D bulletClone = Instantiate(prefabBullet[power], posDisparo[pos] .position, Quaternion.Euler(new Vector3(0, 0, 0)));
            bulletClone.velocity =  new Vector2(speedBullet, 0);
        }
        else
        {
            // Facing left uses the rotation (180, 0, 180), which differs from the (0, 0, 180) used
            // in DisparoPlayer, and negates the speed.
            Rigidbody2D bulletClone = Instantiate(prefabBullet[power], posDisparo[pos].position, Quaternion.Euler(new Vector3(180, 0, 180)));
            bulletClone.velocity = new Vector2(-speedBullet, 0);
        }
    }

    void RecoverEnergy()
    {
        slideRecover = 0.1f;
        // Adds a fixed 0.1 per call. The caller stops calling once the slider passes 99.9.
        controlePlayerRoxoSlidePower += slideRecover;
    }

   
}
