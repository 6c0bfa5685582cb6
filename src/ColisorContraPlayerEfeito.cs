/*
 * On contact with a Player-tagged collider, it first spawns prefabEfeito here. It then takes one
 * life through LifePlayer, sets the static immunity flag, pushes the player's body away from this
 * object with force potencia and destroys itself.
 */
using UnityEngine;

public class ColisorContraPlayerEfeito : MonoBehaviour
{
    public GameObject prefabEfeito;
    public float potencia;

    void OnTriggerEnter2D (Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            Instantiate(prefabEfeito, transform.position, transform.rotation);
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
