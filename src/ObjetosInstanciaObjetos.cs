using UnityEngine;

/// <summary>
/// Spawns the first prefab of prefabPosColetado whenever something on physics layer 7 enters the
/// trigger.
/// </summary>
public class ObjetosInstanciaObjetos : MonoBehaviour
{
    public GameObject[] prefabPosColetado;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D (Collider2D col)
    {
        if(col.gameObject.layer == 7)
        {
            
            Instantiate(prefabPosColetado[0], transform.position, transform.rotation);
            
        }
    }
}
