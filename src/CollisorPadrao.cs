/*
 * Destroys any object that enters whose tag equals qualObjetoColidido. This object itself stays.
 */
using UnityEngine;

public class CollisorPadrao : MonoBehaviour
{
    public string qualObjetoColidido;
    
    
    void OnTriggerEnter2D (Collider2D other)
    {
        if(other.gameObject.tag == qualObjetoColidido)
        {
            Destroy(other.gameObject);


        }

    }
}
