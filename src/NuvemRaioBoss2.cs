/*
 * While the static ativaRaio is on, it fires a homing bolt every 10 seconds from a random
 * posDisparo point and gives the bolt targetPlayer to chase. Boss2 sets ativaRaio at 10 life and
 * clears it on death.
 */
using UnityEngine;

public class NuvemRaioBoss2 : MonoBehaviour
{
    public static bool ativaRaio;
    public float relogio;
    public GameObject prefabRaio;
    public Transform[] posDisparo;
    public Transform targetPlayer;

    // Start is called before the first frame update
    void Start()
    {
        relogio = 0;
        ativaRaio = false;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(ativaRaio);
        
        // relogio also runs while ativaRaio is off, so the first bolt can fire as soon as the flag
        // turns on.
        relogio += Time.deltaTime;

        if(ativaRaio && relogio > 10)
        {
            AtiraRaioNuvem();
            relogio = 0;
        }



    }

    void AtiraRaioNuvem()
    {
        int idPos = Random.Range(0, posDisparo.Length);


        RaioSeguePlayer raio = Instantiate(prefabRaio, posDisparo[idPos].position, posDisparo[idPos].rotation).GetComponent<RaioSeguePlayer>();
        
        // The bolt is aimed only when the spawned prefab carries a RaioSeguePlayer component.
        if(raio != null)
        {
            raio.SeekTarget(targetPlayer);

        }
        

    }



}
