/*
 * Spawns up to amoutSpawn copies of prefabEnemy at posEnemy whenever the player crosses the line
 * between the two transforms, at most one every two seconds.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{
    bool checkPlayer;
    public Transform posEndLineCol;
    public Transform posStartLineCol;
    public GameObject prefabEnemy;
    public Transform posEnemy; 
    public int amoutSpawn;
    public float relogio;
    // Start is called before the first frame update
    void Start()
    {
        checkPlayer = false;
        relogio = 0;
    }

    // Update is called once per frame
    void Update()
    {       
        checkPlayer = Physics2D.Linecast(posStartLineCol.position, posEndLineCol.position,1 << LayerMask.NameToLayer("Player"));
        relogio += Time.deltaTime;
        // relogio counts even while the player is away, so the first crossing after two seconds
        // spawns at once; it stops when amoutSpawn hits 0.
        if (checkPlayer && amoutSpawn > 0 && relogio>=2f)
        {
            Debug.Log("COLL");
            Instantiate(prefabEnemy, posEnemy.position, transform.rotation);
            amoutSpawn--;
            checkPlayer = false;
            relogio = 0;
        }
    }
}
