/*
 * A homing bolt. Each frame it turns its up axis toward the target set by SeekTarget and moves
 * along that axis at speed.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]

public class RaioSeguePlayer : MonoBehaviour
{
    
    public float speed = 5f;
    public float rotateSpeed = 200f;
    private Transform target;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
       rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 direction = (Vector2)target.position - rb.position;
        direction.Normalize();

        // Example: facing up with the target to the right gives a z of 1, so angularVelocity
        // becomes -rotateSpeed, which is a clockwise turn toward the target.
        float rotateAmount = Vector3.Cross(direction, transform.up).z;

        rb.angularVelocity = -rotateAmount * rotateSpeed;

        rb.velocity = transform.up * speed;

   

    }

    public void SeekTarget(Transform _target)
    {
        target = _target;


    }


}
