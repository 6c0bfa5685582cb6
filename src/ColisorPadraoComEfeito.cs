/*
 * When a collider tagged qualObjetoColidido enters, it spawns prefabEfeito at posEfeito and
 * destroys this object.
 */
using UnityEngine;

public class ColisorPadraoComEfeito : MonoBehaviour
{
    public string qualObjetoColidido;
    public GameObject prefabEfeito;
    public Transform posEfeito;

   

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == qualObjetoColidido)
        {
            Instantiate(prefabEfeito, posEfeito.position, posEfeito.rotation);
            Destroy(gameObject);
        }


    }


}
