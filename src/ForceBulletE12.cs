/*
 * Gives the body one impulse at spawn: x is a random entry among the first posLancadaMax of posX,
 * y is 5.
 */
using UnityEngine;

public class ForceBulletE12 : MonoBehaviour {

    public Vector2 startForce;
    public Rigidbody2D rb;

    public float[] posX;
    public int posLancadaMax;

    void Start() {

         int numberRandom = Random.Range(0, posLancadaMax) ;
         Vector2 minhaForca =  new Vector2 (posX[numberRandom], 5f);
         rb.AddForce(minhaForca, ForceMode2D.Impulse);
        
    }
}
