/*
 * Sets horizontal velocity to horizontal times velocidade each frame while keeping the vertical
 * velocity.
 */
using UnityEngine;

public class PlayerSimulador : MonoBehaviour {

    public float horizontal;
    public float velocidade;

    private Rigidbody2D rb;

    void Start() {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update() {
        rb.velocity = new Vector2(horizontal * velocidade, rb.velocity.y);
    }

    public void Atirar() {

    }
    public void Pular() {
    }
}
