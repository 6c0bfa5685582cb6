/*
 * At Start, launches the body once with an impulse whose x is a random posForceX entry and whose y
 * is 5.
 */
using UnityEngine;

public class BulletLadosForce : MonoBehaviour
{
    public Vector2 startForce;
    public Rigidbody2D rb;
    public float[] posForceX;
    public int posLancadaMax;
    

    // Start is called before the first frame update
    void Start()
    {
        int forceID = Random.Range(0, posLancadaMax);
        Vector2 dirX = new Vector2(posForceX[forceID], 5f);
        rb.AddForce(dirX, ForceMode2D.Impulse);
        
    }

    
}
