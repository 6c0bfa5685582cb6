using UnityEngine;

/// <summary>
/// Death handler that removes the player, spawns a death effect and respawns at the checkpoint
/// after 2 seconds.
/// </summary>
public class DeadPlayer : MonoBehaviour
{
   private SpawnCheckin spawn;
    public static bool controleDead;
    private bool dead;
    private float relogio;
    public GameObject player;
    public GameObject efeitoDead;
    

    // Start is called before the first frame update
    void Start()
    {
        spawn = FindObjectOfType<SpawnCheckin>();
        // The static flag is cleared on each scene start; Update copies it into dead every frame.
        controleDead  = false;
        dead = controleDead;
        relogio = 0;
        Debug.Log(dead);
        
    }

    // Update is called once per frame
    void Update()
    {
        dead = controleDead;
        Debug.Log(dead);

       

        if (dead)
       {
            Destroy(player.gameObject);
            relogio += Time.deltaTime;
            
            player.SetActive(false);
            Instantiate(efeitoDead, player.transform.position, player.transform.rotation);

            if (relogio > 2)
            {
                spawn.CheckPoint();
               
            }
       }

    }
}
