using UnityEngine;

/// <summary>
/// Cloud drop that disappears when it touches any object tagged Ball1 to Ball6.
/// </summary>
public class NuvemCollider : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        // The checks are separate ifs; an object has one tag, so at most one destroy runs.
        if (col.gameObject.tag == "Ball1")//ta se errado é perceptivel, basta mudar o nome da tag dos ball em baixo
        {
            Destroy(this.gameObject);//se um destes bollas take damage na sua cabeça logo ele já deixa a gota de chuva de tomar dano
        }
        if (col.gameObject.tag == "Ball2")//ta se errado é perceptivel, basta mudar o nome da tag dos ball em baixo
        {
            Destroy(this.gameObject);//se um destes bollas take damage na sua cabeça logo ele já deixa a gota de chuva de tomar dano
        }
        if (col.gameObject.tag == "Ball3")//ta se errado é perceptivel, basta mudar o nome da tag dos ball em baixo
        {
            Destroy(this.gameObject);//se um destes bollas take damage na sua cabeça logo ele já deixa a gota de chuva de tomar dano
        }
        if (col.gameObject.tag == "Ball4")//ta se errado é perceptivel, basta mudar o nome da tag dos ball em baixo
        {
            Destroy(this.gameObject);//se um destes bollas take damage na sua cabeça logo ele já deixa a gota de chuva de tomar dano
        }
        if (col.gameObject.tag == "Ball5")//ta se errado é perceptivel, basta mudar o nome da tag dos ball em baixo
        {
            Destroy(this.gameObject);//se um destes bollas take damage na sua cabeça logo ele já deixa a gota de chuva de tomar dano
        }
        if (col.gameObject.tag == "Ball6")//ta se errado é perceptivel, basta mudar o nome da tag dos ball em baixo
        {
            Destroy(this.gameObject);//se um destes bollas take damage na sua cabeça logo ele já deixa a gota de chuva de tomar dano
        }
    }
}
