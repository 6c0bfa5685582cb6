/*
 * A hazard that stays in the scene. Each entry by a Player-tagged collider takes one life, sets
 * the static immunity flag and pushes the player away with force potencia.
 */
using UnityEngine;

public class ColisorNaoAutoDestroi : MonoBehaviour
{
    public float potencia;

    void OnTriggerEnter2D (Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<LifePlayer>().LifePlayerMetodo(1);
            LifePlayer.chaveImunidadePlayer = true;

            Rigidbody2D rb = other.GetComponent<Rigidbody2D>();

            Vector2 direction = rb.transform.position - transform.position;
            Vector2 velocity = direction.normalized * potencia;
            rb.AddForce(velocity);
        }
    }
}
