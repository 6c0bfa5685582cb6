/*
 * Keeps the ring total in the static argolaColetada, seeded at Start from the PlayerPrefs key
 * TotalArgola and written back to that key every frame, so any script that changes the static has
 * its change saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArgolasBanco : MonoBehaviour
{
    
    private int quantiaArgola;
    public static int argolaColetada;

    public Text coletadas;
    public Text playerLevelText;



    void Start()
    {
        
        quantiaArgola = PlayerPrefs.GetInt("TotalArgola");
        argolaColetada = quantiaArgola;
    }

    void Update()
    {
        
        quantiaArgola = argolaColetada;
        ArmazentaGoldMoeda(quantiaArgola);
        playerLevelText.text = PlayerPrefs.GetInt("PlayeLeveis").ToString();
        coletadas.text = PlayerPrefs.GetInt("TotalArgola").ToString();

    }

    void ArmazentaGoldMoeda(int banco)
    {
        PlayerPrefs.SetInt("TotalArgola", banco);
    }

    public void CalcShopping(int custoSkill)
    {
        // The lower total is saved to PlayerPrefs by the next Update.
        argolaColetada -= custoSkill;
    }

}
