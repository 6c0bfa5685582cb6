/*
 * Launches the object once with an upward impulse of 5 and a horizontal push taken at random from
 * posX entries 0 to posLancadaMax minus 1.
 */
using UnityEngine;

public class BulletUpBoss1 : MonoBehaviour
{
    public Vector2 startForce;
    public Rigidbody2D rb;
    public float[] posX;
    public int posLancadaMax;

    void Start()
    {
        int x = UnityEngine.Random.Range(0, posLancadaMax);
        Vector2 startForce =  new Vector2(posX[x] , 5f);
        rb.AddForce(startForce ,ForceMode2D.Impulse);
    }
}
