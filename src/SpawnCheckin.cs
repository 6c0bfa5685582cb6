using UnityEngine;

/// <summary>
/// Holds the latest checkpoint and moves the player back to it.
/// </summary>
public class SpawnCheckin : MonoBehaviour
{
    public GameObject currentCheckPoint;

    private PlayerController Player;



    // Start is called before the first frame update
    void Start()
    {
        Player = FindObjectOfType<PlayerController>();
    }

    public void CheckPoint()
    {
        // Requires a checkpoint to have been touched; otherwise currentCheckPoint is null.
        Player.transform.position = currentCheckPoint.transform.position;
        Debug.Log("Player.Retorna");

    }
}
