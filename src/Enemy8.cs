using UnityEngine;

/// <summary>
/// Patrolling turret with a forward cannon and an upward cannon; the forward box wins when both see
/// the player.
/// </summary>
public class Enemy8 : MonoBehaviour
{

    [Header("Recompensa")]
    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
    public int porcentagemDrop;
    public float valorXp;
    [Header("Mecanismo")]
    public int HP;
    public bool facingRight;
    Rigidbody2D Rb;//rigbody
    public float moveSpeed;//velocidade de andar
    public Transform frontCheck;//transform do ObjetCheck do inimigo
    private bool ScaleEnemy;//flip
    private bool dead;
    public GameObject prefabDead;
    [Header("Ataque")]
    public bool playerCheck;//ataque
    public bool playerCheck2;
    public float controleTempo;//tempo entre os ataque
    public GameObject eyesMove;
    public GameObject eyesIdle;
    float relogioAttack;
    public float body;
    public float boxRadiusX;//largura do boxcast no ataque
    public float boxRadiusY;//altura do boxcast
    private Vector2 medidaColisorFrente;//variável de comando do tamanho do boxcast reto
    private Vector2 medidaColisorCima;//variável de comando do tamanho do boxcast de cima
    private Transform posA;//transform do object (1) object local em frente ao inimigo(no caso, em frente a arma)
    private Transform posB;//transform do object (2) object local em cima do inimigo(  no caso, em cima da arma)
    public Rigidbody2D prefabBullet;//bullet
    public GameObject canhaoReto;
    public GameObject canhaoCima;
    public Transform posDisparoCanhaoReto;//transform do bullet(reto) que nasce a partir da arma
    public Transform posDisparoCanhaoCima;// transform do bullet(cima) que nasce a partir da arma
    public float speedDisparoReto;//velocidade reto do bullet
    public float speedDisparoCima;//velocidade cima do bullet
    public GameObject audioSendoAtacado;

    void Start()
    {
        // Box sizes are fixed in Start from boxRadiusX and boxRadiusY.
        medidaColisorFrente = new Vector2(boxRadiusX, 1);//tamanho do collider reto de ataque
        medidaColisorCima = new Vector2(1.3f, boxRadiusY);//tamanho do collider cima de ataque
        relogioAttack = 0;
        playerCheck = false;
        playerCheck2 = false;
        ScaleEnemy = false;
        eyesMove.SetActive(true);
        eyesIdle.SetActive(false);
        posA = transform.Find("posA").transform;//estou achando cada object transform que criei como filho( posição no hierarquia )
        posB = transform.Find("posB").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // ScaleEnemy is set in FixedUpdate and cleared here on the flip, so one touch of the marker
        // turns the enemy once, however many frames run between physics steps.
        if (ScaleEnemy)//se for true = ele vira a chamar a função flip.
        {
            Flip();
            ScaleEnemy = false;
        }
        if (HP <= 0 && !dead)//verifica a vida e verifica se não for true == ficara false
        {
            //alguns inimigos irão dropar itens no chão no instanciamento do prefabsItensDroped
            if (Random.Range(0, 100) < porcentagemDrop)//random por porcetagem
            {
                // All items spawn at posItensDroped.
                foreach (GameObject item in prefabsItensDroped)//se acontecer instancia os item de heal, PowerShoot...
                {
                    Instantiate(item, posItensDroped.position, posItensDroped.rotation);//instanciando item escolhido do array no inspector
                }
                Death();//deixando pra morrer depois de dropar itens no caso vc pode escolher e ligar

            }
            else//se não der random ele vai morrer de boa
            {
                Death();
            }
        }
    }

    private void FixedUpdate()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);//move o inimigo pelo localscale que vira toda vez que o inimigo tocar na parede
        // Cast after setting velocity, so the turn takes effect on the next step.
        ScaleEnemy = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));//raycasting 2d que verifica se tem a parede na frente do inimigo

        // body is used as the box angle in degrees for both overlap checks.
        playerCheck = Physics2D.OverlapBox(posA.position, medidaColisorFrente, body, 1 << LayerMask.NameToLayer("Player"));//variavel bool que recebe um boxcast de comando para verificar se tem o player na frente ou de cima do inimigo
        playerCheck2 = Physics2D.OverlapBox(posB.position, medidaColisorCima, body, 1 << LayerMask.NameToLayer("Player"));//variavel bool que recebe um boxcast de comando para verificar se tem o player na frente ou de cima do inimigo

        if (playerCheck == true)//se o player estiver na area de comando reto do inimigo
        {
            moveSpeed = 0;//o inimigo para de andar
            canhaoReto.SetActive(true);
            canhaoCima.SetActive(false);
            // Time.deltaTime inside FixedUpdate returns the fixed step, so the timer still counts
            // seconds.
            relogioAttack += Time.deltaTime;
            if (relogioAttack > controleTempo)//att a cada "parametro criado"
            {
                eyesMove.SetActive(true);
                eyesIdle.SetActive(false);
                Disparos(prefabBullet, posDisparoCanhaoReto, speedDisparoReto, 0);//chama o método disparos da arma reta com o prefabBullet e as velocidades do disparo
                relogioAttack = 0;//reseta o relogio
            }
        }
        else if (playerCheck2 == true)//verifica se tem o player na area de comando de cima do inimigo
        {
            moveSpeed = 0;//o inimigo para de andar
            // Cannon visuals are swapped here; the forward branch and the idle branch swap them back.
            canhaoReto.SetActive(false);
            canhaoCima.SetActive(true);
            eyesMove.SetActive(false);
            eyesIdle.SetActive(true);
            relogioAttack += Time.deltaTime;//conta o tempo entre os ataques
            if (relogioAttack > controleTempo)
            {
                Disparos(prefabBullet, posDisparoCanhaoCima, 0, speedDisparoCima);//dispara para cima pelo canhão de cima
                relogioAttack = 0;
            }
        }
        else if (playerCheck == false && playerCheck2 == false)//se o player não tiver na área do inimigo...
        {
            canhaoReto.SetActive(true);
            canhaoCima.SetActive(false);
            eyesMove.SetActive(true);
            eyesIdle.SetActive(false);
            // Walk speed is hard set to 1 here, overriding the inspector value after the first
            // check.
            moveSpeed = 1;//o inimigo volta a andar
        }
    }

    public void LifeEnemy8(int damage)//HP do inimigo em que lá vem do trigger da bullet do player
    {
        HP=HP-damage;
        Instantiate(audioSendoAtacado, transform.position, transform.rotation);
    }
    private void Death()//morre e activa animação de morte
    {
        Instantiate(prefabDead, transform.position, transform.rotation);
        PlayerXp.coletaPontosXp+= valorXp;
        dead = true;
        Destroy(this.gameObject);
    }
    public void Flip()
    {//vira
        facingRight = !facingRight;
        Vector3 auxEscalaChar = transform.localScale;
        auxEscalaChar.x *= -1;
        transform.localScale = auxEscalaChar;
    }

    private void Disparos(Rigidbody2D prefabShoot, Transform posDisparo, float speedReto, float speedCima)
    {//disparos da arma					
        // Facing right fires toward -x; this matches the sprite being authored facing left.
        if (facingRight)
        {
            Rigidbody2D bullet = Instantiate(prefabShoot, posDisparo.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            // speedCima is the vertical part, so the upward shot passes speedReto 0.
            bullet.velocity = new Vector2(-speedReto, speedCima);//velocidade do disparo
        }
        else
        {
            Rigidbody2D bullet = Instantiate(prefabShoot, posDisparo.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            bullet.velocity = new Vector2(speedReto, speedCima);
        }
    }

}
