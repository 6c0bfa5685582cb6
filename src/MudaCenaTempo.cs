using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Waits TempoExibicao seconds, then loads proxCena by name.
/// </summary>
public class MudaCenaTempo: MonoBehaviour
{
    public float TempoExibicao;
    public string proxCena;
    void Start()
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()//configurar corrotina
    {
        // Scaled time, so a timeScale of 0 holds the scene indefinitely.
        yield return new WaitForSeconds(TempoExibicao);//controla o tempo que vai ficar sendo mostrando a corrotina e muda para cena desejada atraves de string
        SceneManager.LoadScene(proxCena);        
    }
   
}
