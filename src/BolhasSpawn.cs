using UnityEngine;

/// <summary>
/// Every delayTime seconds spawns one bubble at a random launcher.
/// </summary>
public class BolhasSpawn : MonoBehaviour
{

    public float delayTime;
    private float relogio;
    public int quantiaPos;
    public GameObject prefabBolhas;
    public Transform[] posLancador;

    // Start is called before the first frame update
    void Start()
    {
        relogio = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        relogio += Time.deltaTime;

        if(relogio >= delayTime)
        {
            // Upper bound is exclusive, so every launcher index is valid; an empty array throws
            // here.
            int posID = Random.Range(0, posLancador.Length);

            Instantiate(prefabBolhas, posLancador[posID].position, transform.rotation);
            relogio = 0f;
        }

              
    }
}
