/*
 * A cloud that reacts when a BulletBoss2-tagged object hits it: it destroys the bullet and
 * switches to its dark look. For 5 seconds it spawns instancia at a random posInstancia point
 * every delayInstancia seconds, then returns to its light look. Another hit during those 5 seconds
 * does not restart relogio2, so the dark phase still ends on the original schedule.
 */
using UnityEngine;

public class NuvemBoss2 : MonoBehaviour
{
    public bool ativaEfeito;
    public bool ativaRelogio2;
    public Transform[] posInstancia;
    public GameObject instancia;
    private float relogio;
    private float relogio2;
    public float delayInstancia;
    public GameObject nuvemClara;
    public GameObject nuvemEscura;

    // Start is called before the first frame update
    void Start()
    {
        ativaEfeito = false;
        ativaRelogio2 = false;
        nuvemClara.SetActive(true);
        nuvemEscura.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // relogio keeps counting while the cloud is idle, so the first spawn after a hit can come
        // on the next frame.
        relogio += Time.deltaTime;
        if (ativaEfeito && relogio >= delayInstancia)
        {
            int idPos = Random.Range(0, posInstancia.Length);

            Instantiate(instancia, posInstancia[idPos].position, posInstancia[idPos].rotation);
            relogio = 0;
        }

        if (ativaRelogio2)
        {
            relogio2 += Time.deltaTime;

            if(relogio2 >= 5)
            {           
                nuvemEscura.SetActive(false);
                nuvemClara.SetActive(true);
                ativaEfeito = false;
                ativaRelogio2 = false;
                relogio2 = 0;
            }

        }
       

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "BulletBoss2")
        {
            Destroy(col.gameObject);
            ativaEfeito = true;
            ativaRelogio2 = true;
            nuvemEscura.SetActive(true);
            nuvemClara.SetActive(false);
        }
       

    }
}
