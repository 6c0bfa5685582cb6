using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Walking, jumping and broom flight; flight spends energy from the fly bar and it refills while
/// not flying.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float velocidade;
    public float horizontal;
    private Rigidbody2D rb2;

    public bool facingRight;
    public  bool WhatIsGround;   // Verifica se o movimento foi executado no chão.
    public  Transform PosGround;
    public float jumpControl;
    public  GameObject flyBroomObjeto;



    //Slide Vassourinha
    public Slider barraFlyEnergy;



    float playerSlideFlyControlller;
    float slideRecover;

    public bool aguaSlow;

    // Variaveis Controle Fly
    
    float  chargeFly;
    int liberacaoSkillVassoura;
    public  float forceFly;
    public bool controleAtaque = false;


    // Start is called before the first frame update
    void Start()
    {
        rb2 = GetComponent<Rigidbody2D>();     // Acessa os controles de inercia do RB do nosso Player!. 
        slideRecover = 0f;
        facingRight = true;
        flyBroomObjeto.SetActive(false);
        playerSlideFlyControlller = 100f;
        barraFlyEnergy.value = playerSlideFlyControlller;
        //SISTEMA DE DESBLOQUEIO DAS HABILIDADES ADD.
        liberacaoSkillVassoura = PlayerPrefs.GetInt("PlayerBroomXp");





    }

    // Update is called once per frame
    void Update()
    {
        barraFlyEnergy.value = playerSlideFlyControlller;
        //whatIsGround : Verifica se o objeto está tocando o chão!. COM GERENCIAMENTO DAS CAMADAS 
        WhatIsGround = Physics2D.Linecast(transform.position, PosGround.position, 1 << LayerMask.NameToLayer("Ground"));

        // Caminhar!....
        var h = Input.GetAxis("Horizontal"); // Controlador de velocidade velocidade em X = Horizontal
        if (h == 0) h = horizontal; // Botões de toque (Game1.Comandos) quando o eixo está parado.
        // Only X is driven by input; Y keeps the physics velocity so jumps and falls continue.
        rb2.velocity = new Vector2(velocidade * h, rb2.velocity.y);

        // Landing undoes the flight settings: normal gravity, no drag, broom hidden, walk speed
        // reset to 3 and the touch-flight charge emptied.
        if (WhatIsGround)
        {
            rb2.gravityScale = 1f;
            flyBroomObjeto.SetActive(false);
            rb2.drag = 0f;
            velocidade = 3f;
            chargeFly = 0f;
        }
        

        // Verifica se o player andou para direita!.
        if (h > 0 && !facingRight)
        {
            Flip();
        }
        else if (h < 0 && facingRight)
        {
            Flip();
        }

        // PULAR
        if (Input.GetKeyDown(KeyCode.Space) && WhatIsGround == true)
            JumpPlayer();


        PlayerVassouraSkill(liberacaoSkillVassoura);
        
        

    }

    // INVERTER AS DIESÇÕES DO NOSSO CHARACTER
    void Flip()
    {
        facingRight = !facingRight;                           // Verifica se a propriedade flip está sedo usada. True.
        Vector2 Localscala = transform.localScale;            // Scale no local!.
        // Mirrors the sprite by negating the X scale, so the scale's sign must match facingRight.
        Localscala.x *= -1;                                   // se refere ao eixo X.
        transform.localScale = Localscala;                    // Verifica se inverte a escala!. FLIP                        

    }

    // medote de JUMP

    void JumpPlayer()
    {
        if (Input.GetKeyDown(KeyCode.Space) && WhatIsGround == true)
        {
            // Envia para o componente rb2D.velocity a potencia do do pulo((x)velocidade , (y) potencia de pulo).
            rb2.velocity = new Vector2(rb2.velocity.x, jumpControl);
        }
    }
    void RecoverEnergy()
    {
        // Adds 0.1 per frame, so refill speed depends on frame rate; about 800 frames from 20 to
        // 100.
        slideRecover = 0.1f;
        playerSlideFlyControlller += slideRecover;
    }

    /// <summary>
    /// One flight push: lifts by forceFly, sets horizontal speed, halves gravity, adds drag and
    /// spends custoEnergia from the fly bar.
    /// </summary>
    public  void FLyPc(float custoEnergia,float speed) // Voado no pc 
    {
        
        rb2.velocity = new Vector2(rb2.velocity.x, forceFly);
        velocidade = speed;
        rb2.gravityScale = 0.5f; // pocao de gravidade.
        rb2.drag = 5f;  // força de arraste
        playerSlideFlyControlller -= custoEnergia; // passo o  valor  que foi recebido e retira da nossa variavel de controle barraslide.
    }

    public  void PlayerVassouraSkill(int level)
    {
        switch (level)
        {
            case 0:
                Debug.Log("NoVoa");
                //player não faz nada!.

            break;
            case 1: // mecanica principal "Voar"

                    // Flying needs Space in the air, not in water, and more than 20 energy; each
                    // press costs 20, so a full bar of 100 gives four presses.
                    if (Input.GetKeyDown(KeyCode.Space) && aguaSlow == false && !WhatIsGround  && barraFlyEnergy.value > 20)
                    {
                        Debug.Log("YesFly");
                        flyBroomObjeto.SetActive(true);
                        FLyPc(20f,6f);
                    }
                    else
                    {
                         // Refill only runs on frames without a flight press.
                         if(barraFlyEnergy.value <= 99.9f) { RecoverEnergy(); }   
                    }


             break;
        }
    }

    /// <summary>
    /// Touch control: jumps on ground, otherwise flies until chargeFly passes 2, about seven pushes
    /// at 0.3 each; landing empties chargeFly again.
    /// </summary>
    public void FlyAndroid()
    {
        if(WhatIsGround)
        {
            rb2.velocity = new Vector2(rb2.velocity.x, jumpControl);
        }
        else if(chargeFly <= 2 && !WhatIsGround)
        {
            rb2.velocity = new Vector2(rb2.velocity.x, forceFly);
            rb2.gravityScale = 0.5f; // pocao de gravidade.
            rb2.drag = 5f;  // força de arraste
            chargeFly += 0.3f;
        }
    }

   
}
