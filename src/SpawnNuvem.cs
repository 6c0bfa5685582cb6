using UnityEngine;

/// <summary>
/// Spawns the two cloud prefabs whenever the static flag nuvemAtivo1 is set from elsewhere.
/// </summary>
public class SpawnNuvem : MonoBehaviour
{
    public GameObject[] prefabNuvem;
    public Transform[] posSpawn;
    public static bool nuvemAtivo1;
    public static bool nuvemAtivo2;
    
    // Start is called before the first frame update
    void Start()
    {
        // Statics are reset on every Start, so a new spawner clears a pending request.
        nuvemAtivo1 = false;
        nuvemAtivo2 = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (nuvemAtivo1)//se o boss usar a magia do evento da nuvem, elas spawnaram no mesmo transform e atingirão o player por meio de divergencias de prefabs no array, essa magia só é ativa uma única vez e fora consertada caso o player passe ela
        {
            // The spawner removes itself 50 seconds after the first trigger; later calls do not
            // reset that timer.
            Destroy(this.gameObject, 50);
            Instantiate(prefabNuvem[0], posSpawn[0].position, posSpawn[0].rotation);//representa a larva de baixo
            Instantiate(prefabNuvem[1], posSpawn[1].position, posSpawn[1].rotation);//representa a larva de cima
            // Cleared right away so each request spawns one pair.
            nuvemAtivo1 = false;//vai deixar memória livre para ela vir novamente
        }
    }
}
