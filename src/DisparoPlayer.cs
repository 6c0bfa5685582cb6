/*
 * Player shooting on key K. A press fires the basic bullet once the cooldown has passed. Holding K
 * builds a charge, and releasing it above 2 fires the stronger bullet. A child sprite turns
 * magenta past 1.9 charge and grey otherwise. Bullets fly in the direction given by
 * PlayerController.facingRight.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class DisparoPlayer : MonoBehaviour
{
    PlayerController playerCtrl;
    public Rigidbody2D[] prefabBullet;
    public float speedBullet;
    float relogio;
    public float controleRecargaLV1;
    public Transform[] posDisparo;
    public float charge;
    public SpriteRenderer colorPower;

    public  GameObject prefabEfeitoDisparo;

    public  Transform posEfeito;

    // Start is called before the first frame update
    void Start()
    {
        // Using transform.root lets this component sit on a child of the player object.
        playerCtrl = transform.root.GetComponent<PlayerController>();
        colorPower = GetComponentInChildren<SpriteRenderer>();
        
        
    }

    // Update is called once per frame
    void Update()
    {
        relogio += Time.deltaTime;// conta a cooldown
        FogoMagias(PlayerPrefs.GetInt("Fogo"));
    }
    public void FogoMagias(int magiasFogo)
    {
        // Tecla K controleDisparo
      if (Input.GetKeyDown(KeyCode.K) && relogio >= controleRecargaLV1)
        {
            // The same press that fires the basic shot also starts building charge.
            Instantiate(prefabEfeitoDisparo , posEfeito.position , transform.rotation);
            Disparos(0 , 0);
            relogio = 0f;
        }
        if(Input.GetKey(KeyCode.K) && charge < 2.5f)
        {
            // Charge grows 0.02 per frame, not per second, so hold time depends on frame rate.
            // Passing 2 takes about 101 frames, roughly 1.7 s at 60 fps, and growth stops near
            // 2.5.
            charge += 0.02f;
        }   
        if(charge >= 1.9f)
        {
            colorPower.color = Color.magenta;
        }
        else
        {
            colorPower.color = Color.grey;
        }
        // A release at 2 or less fires nothing. The charge resets on every release, so nothing
        // carries over to the next hold.
        if(Input.GetKeyUp(KeyCode.K))
        {
            if(charge > 2f)
            {
                Instantiate(prefabEfeitoDisparo , posEfeito.position , transform.rotation);
                Disparos(1 , 0);
            }
            charge = 0f;
        }
    }
    void Disparos(int power,int pos) // Escolha do power up- >> Disparo do prefab.
    {

        // Facing left rotates the bullet 180 degrees around Z and negates its speed, so it flies
        // toward negative X.
        if (playerCtrl.facingRight)
        {
            Rigidbody2D bulletClone = Instantiate(prefabBullet[power], posDisparo[pos] .position, Quaternion.Euler(new Vector3(0, 0, 0)));
            bulletClone.velocity =  new Vector2(speedBullet, 0);
        }
        else
        {
            Rigidbody2D bulletClone = Instantiate(prefabBullet[power], posDisparo[pos].position, Quaternion.Euler(new Vector3(0, 0, 180)));
            bulletClone.velocity = new Vector2(-speedBullet, 0);
        }
    }

    void RecoverEnergia()
    {
        if (Input.GetKey(KeyCode.L))
        {
            
        }
    }
}
