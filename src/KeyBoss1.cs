using UnityEngine;

/// <summary>
/// Boss door opens once three keys have been collected; the static count persists across scene
/// loads.
/// </summary>
public class KeyBoss1 : MonoBehaviour
{
    public static int keyBoss;
    
    
    public GameObject portaOpen;

    
    
    // Start is called before the first frame update
    void Start()
    {
        portaOpen.SetActive(false);
       
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(keyBoss);

        if(keyBoss >= 3)
        {
            portaOpen.SetActive(true);
        }
    }
}
