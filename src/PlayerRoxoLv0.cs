using UnityEngine;

/// <summary>
/// Basic player shot on the k key with a reload delay.
/// </summary>
public class PlayerRoxoLv0: MonoBehaviour
{

    PlayerController playerCtrl;//get do playercontroller
    public Rigidbody2D[] prefabBullet;//bullet do player
    public float speedBullet;//falacidade do bullet
    private float relogio;//relogio, para setar a cadencia de disparo
    public float controleRecarga;//esse controle vai fazer com que o player atire na velocidade normal, caso contrario irá gerar spam de disparos
    public Transform[] posDisparo;//posição das armas na main que ficam flipando pa onde o player vira
    public GameObject prefabEfeitoDisparo;
    public Transform posEfeito;
    
    
    void Start()
    {
        // Needs a PlayerController on the root object for facing direction.
        playerCtrl = transform.root.GetComponent<PlayerController>();
      
    }
    
    void Update()
    {
        relogio += Time.deltaTime;//relogio reseta a cada delay do controleRecarga
        // GetKeyDown fires once per press, so holding k does not repeat shots.
        if ((Input.GetKeyDown("k")) && (relogio >= controleRecarga))
        {
            MagicLevel0();
        }
    }
    public void MagicLevel0()//shoot
    {
        Instantiate(prefabEfeitoDisparo,posEfeito.position, transform.rotation);
        Disparos(0, 0);//bullet, transform da arma que ela atira
        relogio = 0;
    }
    private void Disparos(int power, int pos)//disparos/ 0, posição local
    {
        if (playerCtrl.facingRight)//se o playerCtrl estiver olhando para direita then...
        {
            Rigidbody2D bullet = Instantiate(prefabBullet[power], posDisparo[pos].position, Quaternion.Euler(new Vector3(0, 0, 0)));//instancia o bullet na posição da arma com rotação zero em todos os eixos
            bullet.velocity = new Vector2(speedBullet, 0);//nadota para a direita devido ser positivo
        }
        else//se o player estiver olhando para esquerda, workflow padrão acima
        {
            // A 180° z rotation mirrors the bullet sprite for left shots.
            Rigidbody2D bullet = Instantiate(prefabBullet[power], posDisparo[pos].position, Quaternion.Euler(new Vector3(0, 0, 180)));//quaternion no v3 itens 2 = 180, se ele estiver olhando para a esquerda
            bullet.velocity = new Vector2(-speedBullet, 0);//velocidade negativa so atirar para a esquerda
        }
    }
}
