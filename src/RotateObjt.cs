using UnityEngine;

/// <summary>
/// Spins the object about z.
/// </summary>
public class RotateObjt : MonoBehaviour
{
    public float speed;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Negative speed makes positive values turn clockwise.
        transform.Rotate(new Vector3(0, 0, 1) * -speed * Time.deltaTime);//rotacionando o objeto no eixo z e multiplicando pela velocidade e o tempo
    }
}
