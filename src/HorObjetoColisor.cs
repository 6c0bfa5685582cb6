using UnityEngine;

/// <summary>
/// Horizontal mover that stops at a frontcheck layer marker, waits two seconds, then reverses.
/// </summary>
public class HorObjetoColisor : MonoBehaviour
{
    public float moveSpeed;
    public float controleSpeed;
    float TempoFlip;
    public bool facingRight;
    public bool checkFlip;
    public Transform posCheckFlip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Movement follows localScale.x sign, so Flip reverses travel.
        GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);//faz objeto móvel andar pela posição do localScale
        // The layer name is lowercase here, unlike the enemies' FrontCheck.
        checkFlip = (Physics2D.Linecast(transform.position, posCheckFlip.position, 1 << LayerMask.NameToLayer("frontcheck")));//RayCaster que verifica se tem a camada "frontcheck" na frente do objeto
        if (checkFlip)//se tiver... espera dois segundos e vira
        {
            moveSpeed = 0;//evitar derrepente o objeto transpassar o corpo de outro, então ao tomar a flip ele para de andar  
            TempoFlip += Time.deltaTime;//depois de dois segundos ele muda e volta a andar para o lado oposto        
            // After the wait, controleSpeed replaces moveSpeed, so the inspector moveSpeed only
            // applies before the first turn.
            if (TempoFlip >= 2)
            {
                Flip();
                moveSpeed = controleSpeed;
                TempoFlip = 0;
            }          
        }       
    }
    public void Flip()//vira
    {
        facingRight = !facingRight;
        Vector3 auxEscalaChar = transform.localScale;
        auxEscalaChar.x *= -1;
        transform.localScale = auxEscalaChar;
    }
}
