/*
 * An enemy hitbox. On touching a Player-tagged collider it spawns an explosion, takes one life
 * through LifePlayer, sets the static immunity flag, pushes the player's body away from itself
 * with force potencia and destroys itself.
 */
using UnityEngine;

public class ColisorAutoDestroiEnemy : MonoBehaviour
{
    public float potencia;
    public GameObject prefabExplosion;
    

    void OnTriggerEnter2D (Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            Instantiate(prefabExplosion, transform.position, transform.rotation);
            other.gameObject.GetComponent<LifePlayer>().LifePlayerMetodo(1);
            LifePlayer.chaveImunidadePlayer = true;

            Rigidbody2D rb = other.GetComponent<Rigidbody2D>();

            Vector2 direction = rb.transform.position - transform.position;
            Vector2 velocity = direction.normalized * potencia;
            rb.AddForce(velocity);

            Destroy(gameObject);
        }
    }
}
