using UnityEngine;

/// <summary>
/// Cloud that drifts along its local right and removes itself after autoDetroi seconds.
/// </summary>
public class NuvemController : MonoBehaviour
{
    public float speed;
    public float autoDetroi;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, autoDetroi);//auto destroi apos autoDetroi segundos
    }

    // Update is called once per frame
    void Update()
    {
        // Translate is in local space, so a rotated prefab drifts in its own right direction.
        transform.Translate(Vector3.right * Time.deltaTime * speed);//vai para direita o tempo todo e é multiplicado pela tranlação do positivo e seta reto na posição direita
    }
}
