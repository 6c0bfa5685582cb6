using UnityEngine;

/// <summary>
/// Spike that moves vertically between lineDown and lineUp with a pause at each end.
/// </summary>
public class SpikeUpDown : MonoBehaviour
{
    public float moveSpeed;
    float TempoFlip;
    float velocidadeSpike;
    public float delayBreakSpike;
    public float lineUp;
    public float lineDown;
    // Start is called before the first frame update
    void Start()
    {
        TempoFlip  = 0;
        velocidadeSpike = Mathf.Abs(moveSpeed);
    }

    void FixedUpdate()
    {
        // Uses deltaTime in FixedUpdate, which equals the fixed step.
        transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);//faz a movimentação verticalizada do spike pela posição ".up vezes o tempo e a velocidade"
        if(transform.position.y >= lineUp || transform.position.y <= lineDown)//se atingir a reta específica ele desiste de andar na vertical ele espera alguns segundos e volta a andar mudando de direção           
        {
            moveSpeed = 0;
            TempoFlip += Time.deltaTime;       
            if(TempoFlip >= delayBreakSpike && transform.position.y >= lineUp)
            {
                // Down at the inspector speed, so the first step leaves lineUp behind.
                moveSpeed = -velocidadeSpike;
                TempoFlip = 0;
            }
            else if(TempoFlip >= delayBreakSpike && transform.position.y <= lineDown)
            {
                // Up at the inspector speed.
                moveSpeed = velocidadeSpike;
                TempoFlip = 0;
            }        
        }
    }
}
