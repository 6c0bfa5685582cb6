/*
 * A drop box: each time a Magia- or Player-tagged collider touches it, it drops one copy of every
 * prefab in prefabsItensDroped at posItensDroped, up to repeatDrop times, then destroys itself.
 */
using UnityEngine;

public class BoxStars : MonoBehaviour
{
    public bool ativaBoxStars;
    public int repeatDrop;
    public GameObject[] prefabsItensDroped;
    public Transform posItensDroped;
       

    void Start()
    {
        ativaBoxStars = false;
       
    }

    
    void Update()
    {
        // Touches only set a flag that the next Update consumes, so several touches in one frame
        // give one drop. With repeatDrop 2, two drops happen and the following frame destroys the
        // box. With repeatDrop 0, the box is destroyed on its first Update.
        if(ativaBoxStars && repeatDrop > 0)
        {
            

            for(int i = 0;  i < prefabsItensDroped.Length;  i++)
       
            {
                Instantiate(prefabsItensDroped[i], posItensDroped.position, posItensDroped.rotation);

            }
            ativaBoxStars = false;
            repeatDrop--;
        }else if(repeatDrop < 1)
        {
            Destroy(gameObject);
        }

        

    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Magia")
        {
            ativaBoxStars = true;
        }
        else if(col.gameObject.tag == "Player")
        {
            ativaBoxStars = true;

        }
        

    }




}
