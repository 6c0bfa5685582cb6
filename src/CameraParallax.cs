/*
 * A camera that follows the target's x, clamped between minLimit and maxLimit, at the y it had at
 * Start and a z of -10. It runs in LateUpdate so the target has moved first. Each parallax layer
 * is clamped to its own local x range and then shifted opposite to the camera's motion, so a layer
 * with a larger moveFactor appears to drift faster.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraParallax : MonoBehaviour
{
    public Transform target;
    public float maxLimit;
    public float minLimit;

    [System.Serializable]

    public class ItemParallax
    {
        public Transform item;
        public float maxLimit1;
        public float minLimit1;
        public float moveFactor;

    }

    public List<ItemParallax> itensParallax;

    private Vector3 newPosition, lastPosition;

    // Start is called before the first frame update
    void Start()
    {
        newPosition = new Vector3(0, transform.position.y, -10);
        
    }

    void LateUpdate()
    {
        newPosition.x = target.position.x;

        if(newPosition != lastPosition)
        {
            if(newPosition.x > maxLimit)
            {
                newPosition.x = maxLimit;
            }
            else if(newPosition.x < minLimit)
            {
                newPosition.x = minLimit;
            }
            

            transform.position = newPosition;
        }

        foreach (ItemParallax t in itensParallax)
        {
            Vector3 limit = t.item.localPosition;
            if(limit.x > t.maxLimit1)
            {
                limit.x = t.maxLimit1;

            }else if(limit.x < t.minLimit1)
            {
                limit.x = t.minLimit1;
            }

            t.item.localPosition = limit;


            // The direction compares this frame's clamped position with the last one. Once the
            // camera rests at a limit, the layers stop shifting even if the target keeps moving.
            if (lastPosition.x < newPosition.x)
            {
                t.item.Translate(Vector3.left * Time.deltaTime * t.moveFactor);
            }
            else if (lastPosition.x > newPosition.x)
            {
                t.item.Translate(Vector3.right * Time.deltaTime * t.moveFactor);
            }
        }

        lastPosition = newPosition;
       

    }
}
