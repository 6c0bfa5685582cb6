using UnityEngine;

/// <summary>
/// Destroys its object timeDestroi seconds after it starts.
/// </summary>
public class AutoDestroiPadrao : MonoBehaviour
{
    public float timeDestroi;
    
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, timeDestroi);
    }

    
}
