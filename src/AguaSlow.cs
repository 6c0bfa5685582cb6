/*
 * Water zone trigger: when an object tagged Player enters, it drops the PlayerController found at
 * Start to speed 1 and sets aguaSlow, which blocks broom flight; on exit it restores speed 3 and
 * clears the flag.
 */
using UnityEngine;

public class AguaSlow : MonoBehaviour
{

    private PlayerController player;
    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.CompareTag("Player"))
        {
            player.velocidade = 1f;
            player.aguaSlow = true;
            Debug.Log("slow");
        }
    }
    private void OnTriggerExit2D(Collider2D col) {
        if(col.gameObject.CompareTag("Player"))
        {
            player.velocidade = 3f;
            player.aguaSlow = false;
            Debug.Log("RETOMA.VELOCIDADE.PADRAO");
        }
    }
}
