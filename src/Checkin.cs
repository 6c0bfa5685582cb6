/*
 * A checkpoint: when a Player-tagged collider enters, this object becomes
 * SpawnCheckin.currentCheckPoint, the position CheckPoint moves the player back to. With fazSom
 * set, every entry also spawns the first sound prefab and hides the first checkin2Some object.
 */
using UnityEngine;

public class Checkin : MonoBehaviour
{
    private SpawnCheckin Spawn;
    public GameObject[] prefabCheckin2Som;
    public bool fazSom;
    public GameObject[] checkin2Some;

    // Start is called before the first frame update
    void Start()
    {
        Spawn = FindObjectOfType<SpawnCheckin>();  
    }

   void OnTriggerEnter2D (Collider2D other)
   {
        if(other.gameObject.tag =="Player")
        {
            if (fazSom == true)
            {
               Instantiate(prefabCheckin2Som[0], transform.position, transform.rotation);

               
                checkin2Some[0].SetActive(false);
                Spawn.currentCheckPoint = gameObject;
            }
            else
            {
                Spawn.currentCheckPoint = gameObject;
            }


           
            
        }
    }
}
