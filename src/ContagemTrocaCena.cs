/*
 * Resets the time scale to normal, then loads the StartGame scene after four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContagemTrocaCena : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // WaitForSeconds counts scaled time, so resetting timeScale here keeps the wait from
        // stalling at 0.
        Time.timeScale = 1f;
        StartCoroutine(Contagem());
    }

    IEnumerator Contagem()
    {
        yield return new WaitForSeconds(4f);
        SceneManager.LoadScene("StartGame");
    }


}
