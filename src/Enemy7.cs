using UnityEngine;

/// <summary>
/// Patrolling shooter: walks along its localScale.x, turns at FrontCheck markers or when the player
/// is behind it, and stops to fire while the player is inside the front box.
/// </summary>
public class Enemy7 : MonoBehaviour
{

    [Header("RECOMPENSA")]
    public float valorXp;
    public float porcentagemDrop;
    public GameObject[] prefabsItensDroped;
    [Header("MECÂNICA")]
    public float moveSpeed;//velocidade do inimigo
    private Transform frontCheck;
    private bool scaleCheck;
    private bool facingRight;
    private bool playerCheck;//ataque
    private Transform posA;//posição collider do ataque(objeto(1))
    private Vector2 medidaColisorFrente;//tamanho do collider que verifica se tem o player na frente na hora que vai flipar
    public float boxRadiusX;//tamanho do collider do ataque
    private float relogioAttack;//cadencia dos ataques
    public float controleTempo;//tempo entre ataques
    public Rigidbody2D[] prefabBullet;
    public GameObject prefabEfeitoDisparoEnemy7;
    public Transform posDisparo;//transform da arma(bullet nasce de lá)
    public float speedBullet;//velocidade da bala
    public int HP;//hp do inimigo
    public GameObject prefabDead;
    private bool dead;
    private bool checkCostas;
    private Transform posCheckCostas;
    public bool defaultEnemy7;
    public GameObject audioSendoAtacado;

    void Start()
    {
        // Built once in Start, so changing boxRadiusX at runtime does not resize the front box.
        medidaColisorFrente = new Vector2(boxRadiusX, 2f);
        // These child names must exist on the prefab; Find returns null otherwise and the next
        // line throws.
        frontCheck = transform.Find("FrontCheck").transform;
        posA = transform.Find("PosA").transform;
        posCheckCostas = transform.Find("PosCheckCostas").transform;
        dead = false;
        scaleCheck = false;
        playerCheck = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        // Layer masks are built from layer names; a renamed layer makes NameToLayer return -1 and
        // the mask matches nothing useful.
        scaleCheck = Physics2D.Linecast(transform.position, frontCheck.position, 1 << LayerMask.NameToLayer("FrontCheck"));//verifica se tem o FrontCheck pela frente
        checkCostas = Physics2D.Linecast(transform.position, posCheckCostas.position, 1 << LayerMask.NameToLayer("Player"));//verifica se o player veio por detrás para ajudar a virar

       

        playerCheck = Physics2D.OverlapBox(posA.position, medidaColisorFrente, 2f, 1 << LayerMask.NameToLayer("Player"));//verifica se player esta na frente do inimigo para atacar
        // A wall turn has priority over attacking, so the enemy never fires on the same frame it
        // flips.
        if (scaleCheck)
        {
            Flip();
        }
        else if (playerCheck == true)
        {
            // Speed is only restored in the final else, so the enemy stays still until neither box
            // nor back check sees the player.
            moveSpeed = 0; //para de andar
            relogioAttack += Time.deltaTime;
            // Strictly greater: with controleTempo 1 the first shot comes just after one second of
            // continuous sight.
            if (relogioAttack > controleTempo)//ataca
            {
                Instantiate(prefabEfeitoDisparoEnemy7, posDisparo.position, posDisparo.rotation);//instancia efeito disparo do bullet
                if (defaultEnemy7)//se o tipo do inimigo for == true
                {
                    Disparos(prefabBullet[0], posDisparo, speedBullet);//chama o método para disparar com o bullet de array[0]
                }
                // Type 1 spawns prefabBullet[1] with its own rotation and no velocity set here, so
                // its motion must come from the prefab.
                if (!defaultEnemy7)//se for false
                {
                    Instantiate(prefabBullet[1], posDisparo.position, posDisparo.rotation);//dispara diretamente sem o método, assim poderei ajustar corretamente o fator sen() na reta dos disparo
                }
                relogioAttack = 0;//reseta o relogio
            }
        }
        else if (checkCostas && !playerCheck)
        {
            Flip(); //vira p ele
        }
        else
        {
            moveSpeed = 3f;//segue o caminho
        }
        // The dead flag blocks a second drop and XP grant if Destroy has not removed the object
        // yet.
        if (HP <= 0 && !dead)//verifica a vida e verifica se não for true == ficara false
        {
            //alguns inimigos irão dropar itens no chão no instanciamento do prefabsItensDroped
            if (Random.Range(0, 100) < porcentagemDrop)//random por porcetagem
            {
                // Every prefab in the array is dropped, not one picked at random.
                foreach(GameObject item in prefabsItensDroped)//se acontecer instancia os item de heal, PowerShoot...
                {
                    Instantiate(item, transform.position, transform.rotation);//instanciando item escolhido do array no inspector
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
        // Sign of localScale.x sets the walking direction, so Flip alone reverses movement.
        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
    }

    public void Flip()
    {//vira
        facingRight = !facingRight;
        Vector3 auxEscalaChar = transform.localScale;
        auxEscalaChar.x *= -1;
        transform.localScale = auxEscalaChar;
    }


    private void Disparos(Rigidbody2D prefabShoot, Transform posDisparo, float speedReto)
    {//disparos da arma					
        // facingRight starts false while the sprite is unflipped, so the false branch fires toward
        // +x.
        if (facingRight)
        {
            Rigidbody2D bullet = Instantiate(prefabShoot, posDisparo.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            bullet.velocity = new Vector2(-speedReto, 0);
        }
        else
        {
            Rigidbody2D bullet = Instantiate(prefabShoot, posDisparo.position, Quaternion.Euler(new Vector3(0, 0, 0)));
            bullet.velocity = new Vector2(speedReto, 0);
        }
    }

    public void LifeEnemy7(int damage)//ao toma dano(bullet)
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
   


}
