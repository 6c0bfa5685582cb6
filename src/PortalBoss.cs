/*
 * Loads the FinalGame scene when a Player-tagged collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PortalBoss : MonoBehaviour
{
    
   void OnTriggerEnter2D(Collider2D col)
   {
       if (col.gameObject.tag == "Player")
       {
            SceneManager.LoadScene("FinalGame");
       }
   }

}
