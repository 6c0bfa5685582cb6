/*
 * A key pickup. Touching the player adds one to KeyBoss1.keyBoss, which activates portaOpen at 3,
 * and then destroys the key.
 */
using UnityEngine;

public class KeyDoorBoss1 : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            KeyBoss1.keyBoss += 1;
            Destroy(gameObject);
        }
    }
}
