/*
 * On contact with a Player-tagged collider, it takes one life through LifePlayer, sets the static
 * immunity flag, pushes the player away and destroys itself.
 */
using UnityEngine;

public class ColisorContraPlayer : MonoBehaviour
{
    public float potencia;

   void OnTriggerEnter2D (Collider2D other)
   {
       if(other.gameObject.tag == "Player")
       {
            other.gameObject.GetComponent<LifePlayer>().LifePlayerMetodo(1);
            LifePlayer.chaveImunidadePlayer = true;

            Rigidbody2D rb = other.GetComponent<Rigidbody2D>();

            // The direction runs from this object to the player and is normalized, so potencia
            // alone sets the push strength.
            Vector2 direction =  rb.transform.position - transform.position;
            Vector2 velocity = direction.normalized * potencia;
            rb.AddForce(velocity);

            Destroy(gameObject);
       }
   }
}
