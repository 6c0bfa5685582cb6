/*
 * A ring pickup: while any collider on playerLayer lies within playerRange it glides toward the
 * PlayerController object, and when a Player-tagged collider touches it, it spawns the first
 * prefabPosColetado entry, adds one to the static ArgolasBanco.argolaColetada and destroys itself.
 */
using UnityEngine;

public class ArgolaColetada : MonoBehaviour
{
    public GameObject[] prefabPosColetado;

    PlayerController pc;
    public bool playerInRange;
    public float playerRange;
    public LayerMask playerLayer;
    public float moveSpeed;


    void Start()
    {
        pc = FindObjectOfType<PlayerController>(); //Pega todas as informações contidas no script do playerController
    }

    void Update()
    {
        // OverlapCircle returns a collider or null, and assigning it to a bool gives true when a
        // collider was found.
        playerInRange = Physics2D.OverlapCircle(transform.position, playerRange, playerLayer);

        if(playerInRange && pc != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, pc.transform.position, moveSpeed * Time.deltaTime);
        }


    }

   

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            Instantiate(prefabPosColetado[0], transform.position, transform.rotation);
            ArgolasBanco.argolaColetada++;
            Destroy(gameObject);
        }
        
    }

    void OnDrawGizmosSelected()
   {
        Gizmos.DrawSphere(transform.position, playerRange);
   }

}
