/*
 * A panel switcher. Start hides every panel in panelConteudo. VarinhaPanel, SkillPanel and
 * CampanhaPanel each hide them all before showing index 0, 1 or 2, so after any call exactly one
 * panel is visible.
 */
using UnityEngine;


public class ControlePanelWorld : MonoBehaviour
{
    public GameObject[] panelConteudo;


    // Start is called before the first frame update
    void Start()
    {
        foreach (GameObject p in panelConteudo)
        {
            p.SetActive(false);
        }

           
    }

    public void VarinhaPanel()
    {
        foreach (GameObject p in panelConteudo)
        {
            p.SetActive(false);
        }

        panelConteudo[0].SetActive(true);

       
    }

    public void SkillPanel()
    {
        foreach (GameObject p in panelConteudo)
        {
            p.SetActive(false);
        }
        panelConteudo[1].SetActive(true);
    }

    public void CampanhaPanel()
    {
        foreach (GameObject p in panelConteudo)
        {
            p.SetActive(false);
        }

        panelConteudo[2].SetActive(true);
    }



}
