using UnityEngine;

/// <summary>
/// Level 1 shot: normal shot on press plus a charged shot from prefabBullet[1].
/// </summary>
public class PlayerRoxoLv1 : MonoBehaviour
{
    
	PlayerController playerCtrl;//get do playercontroller
	public Rigidbody2D[] prefabBullet;//bullet do player
	public float speedBullet;//falacidade do bullet
	private float relogio;//relogio, para setar a cadencia de disparo
	public float controleRecarga;//esse controle vai fazer com que o player atire na velocidade normal, caso contrario irá gerar spam de disparos
	public Transform[] posDisparo;//posição das armas na main que ficam flipando pa onde o player vira
	public float charge;
	public SpriteRenderer colorPower;
    public GameObject prefabEfeitoDisparo;
    public Transform posEfeito;


    void Start()
    {
        playerCtrl = transform.root.GetComponent<PlayerController>();
		// Replaces the inspector value with the first child SpriteRenderer found, which can be
		// this object's own.
		colorPower = GetComponentInChildren<SpriteRenderer>();
			
		
    }
    
    void Update()
    {
        relogio += Time.deltaTime;//relogio reseta a cada delay do controleRecarga
		if ((Input.GetKeyDown("k")) && (relogio >= controleRecarga))
		{ 
            MagicLevel1();
        }
		// Adds 0.02 per frame held with a cap near 2.5; over 2 needs more than 100 frames.
		if (Input.GetKey("k") && charge<2.5f){
			charge+= 0.02f;
		}
		// At 1.9 or more the sprite turns magenta as a ready cue, before the 2 threshold.
		if(charge>=1.9f){
			colorPower.color = Color.magenta;
		}else{
			colorPower.color = Color.gray;
		}

        if (Input.GetKeyUp("k"))
        {
			// Strictly above 2 fires the charged shot; the charge resets on any release.
			if (charge > 2f){
                Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
                Disparos(1, 0);
			}
			charge = 0;
        }	
	}

    /// <summary>
    /// The normal shot, on key down; Update charges the stronger one.
    /// </summary>
    public void MagicLevel1()//shoot
    {
        Instantiate(prefabEfeitoDisparo, posEfeito.position, transform.rotation);
        Disparos(0, 0);//bullet, transform da arma que ela atira
        relogio = 0;
    }

	

	private void Disparos(int power, int pos)//disparos/ 0, posição local
    {
        if (playerCtrl.facingRight)
        {
            Rigidbody2D bullet = Instantiate(prefabBullet[power], posDisparo[pos].position, Quaternion.Euler(new Vector3(0, 0, 0)));
            bullet.velocity = new Vector2(speedBullet, 0);
        }
        else
        {
            Rigidbody2D bullet = Instantiate(prefabBullet[power], posDisparo[pos].position, Quaternion.Euler(new Vector3(0, 0, 180)));
            bullet.velocity = new Vector2(-speedBullet, 0);
        }
    }

	/// <summary>
	/// Nothing calls it, and it has no effect.
	/// </summary>
	private void RecoverEnergia()
	{
		
		if (Input.GetKey("l"))
		{
		}
	}
}
