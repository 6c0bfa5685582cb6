using UnityEngine;

/// <summary>
/// Vertical mover; same pause and turn as the horizontal one but along localScale.y.
/// </summary>
public class VertObjetoCollider : MonoBehaviour
{
    public float moveSpeed;
    public float controleSpeed;
    float TempoFlip;
    public bool facingRight;
    public bool checkFlip;
    public Transform posCheckFlip;
    
    void Start()
    {
        checkFlip = false;
    }
    
    void Update()
    {
        // The sign of localScale.y sets up or down travel.
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, transform.localScale.y * moveSpeed);//faz objeto móvel andar pela posição do localScale vertical
        checkFlip = (Physics2D.Linecast(transform.position, posCheckFlip.position, 1 << LayerMask.NameToLayer("frontcheck")));//RayCaster que verifica se tem a camada "frontcheck" na frente do objeto
        if(checkFlip)//se tiver... espera dois segundos e vira
        {
            moveSpeed = 0;//evitar derrepente o objeto transpassar o corpo de outro, então ao tomar a flip ele para de andar  
            TempoFlip += Time.deltaTime;//depois de dois segundos ele muda e volta a andar para o lado oposto             
            // Two second pause at the marker before reversing.
            if(TempoFlip >= 2)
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
        auxEscalaChar.y *= -1;
        transform.localScale = auxEscalaChar;
    }
}
