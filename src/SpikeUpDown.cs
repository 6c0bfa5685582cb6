using UnityEngine;

/// <summary>
/// Spike that moves vertically between lineDown and lineUp with a pause at each end.
/// </summary>
public class SpikeUpDown : MonoBehaviour
{
    public float moveSpeed;
    float TempoFlip;
    public float delayBreakSpike;
    public float lineUp;
    public float lineDown;
    // Start is called before the first frame update
    void Start()
    {
        TempoFlip  = 0;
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
                // From 0 this gives -1, so the downward speed is always 1 no matter the inspector
                // moveSpeed.
                moveSpeed--;
                TempoFlip = 0;
            }
            else if(TempoFlip >= delayBreakSpike && transform.position.y <= lineDown)
            {
                // Upward speed is always 1 after the first pause.
                moveSpeed = 1;
                TempoFlip = 0;
            }        
        }
    }
}
