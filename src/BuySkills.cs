/*
 * Skill shop. Each SkillN method checks the saved TotalArgola against valor. If it is enough, it
 * spends valor through ArgolasBanco.CalcShopping and saves FreeSkillN as 1. Every frame, Update
 * reads the five FreeSkill flags and swaps each skill's pair of buttons: element 0 shows while the
 * skill is unbought, element 1 once it is bought. Skill0 also sets PlayerBroomXp, the key
 * PlayerController reads to unlock broom flight.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySkills : MonoBehaviour
{
    private  ArgolasBanco argolaUsoCompras; 
    public GameObject[] button0Skill;
    public GameObject[] button1Skill;
    public GameObject[] button2Skill;
    public GameObject[] button3Skill;
    public GameObject[] button4Skill;

    // Start is called before the first frame update
    void Start()
    {
        argolaUsoCompras = FindObjectOfType<ArgolasBanco>();    
    }

    // Update is called once per frame
    void Update()
    {
        // Reading the flags every frame makes a purchase show in the buttons on the next frame. An
        // unset key reads as 0, which is the unbought state.
        Skill0Free(PlayerPrefs.GetInt("FreeSkill0"));
        Skill1Free(PlayerPrefs.GetInt("FreeSkill1"));
        Skill2Free(PlayerPrefs.GetInt("FreeSkill2"));
        Skill3Free(PlayerPrefs.GetInt("FreeSkill3"));
        Skill4Free(PlayerPrefs.GetInt("FreeSkill4"));


    }

    public void Skill0 (int valor)
    {
        // The check reads the saved total, not ArgolasBanco's own state, so the two must agree.
        // Example: with TotalArgola 30, a valor of 25 buys the skill and a valor of 40 does
        // nothing.
        if(PlayerPrefs.GetInt("TotalArgola") >= valor)
        {   
            argolaUsoCompras.CalcShopping(valor);
            PlayerPrefs.SetInt("FreeSkill0", 1);
            // PlayerController reads PlayerBroomXp only in its Start, so flight unlocks the next
            // time the player object starts.
            PlayerPrefs.SetInt("PlayerBroomXp", 1);
            Debug.Log("SKILL.0");
        }
    }
    public void Skill1 (int valor)
    {
        if(PlayerPrefs.GetInt("TotalArgola") >= valor)
        {   
            argolaUsoCompras.CalcShopping(valor);
            PlayerPrefs.SetInt("FreeSkill1", 1);
            Debug.Log("SKILL.1");
        }
    }
    public void Skill2 (int valor)
    {
        if(PlayerPrefs.GetInt("TotalArgola") >= valor)
        {   
            argolaUsoCompras.CalcShopping(valor);
            PlayerPrefs.SetInt("FreeSkill2", 1);
            Debug.Log("SKILL.2");
        }
    }
    public void Skill3 (int valor)
    {
        if(PlayerPrefs.GetInt("TotalArgola") >= valor)
        {   
            argolaUsoCompras.CalcShopping(valor);
            PlayerPrefs.SetInt("FreeSkill3", 1);
            Debug.Log("SKILL.3");
        }
    }
    public void Skill4 (int valor)
    {
        if(PlayerPrefs.GetInt("TotalArgola") >= valor)
        {   
            argolaUsoCompras.CalcShopping(valor);
            PlayerPrefs.SetInt("FreeSkill4", 1);
            Debug.Log("SKILL.4");
        }
    }



    /// <summary>
    /// Values other than 0 and 1 match no case and leave both buttons as they were. Each
    /// buttonNSkill array needs at least two elements.
    /// </summary>
    void Skill0Free(int comprada)
    {
        switch(comprada)
        {
            case 0:
                button0Skill[0].SetActive(true);
                button0Skill[1].SetActive(false);
            break;
            case 1:
                button0Skill[0].SetActive(false);
                button0Skill[1].SetActive(true);
            break;
        }
    }
    void Skill1Free(int comprada)
    {
        switch(comprada)
        {
            case 0:
                button1Skill[0].SetActive(true);
                button1Skill[1].SetActive(false);
            break;
            case 1:
                button1Skill[0].SetActive(false);
                button1Skill[1].SetActive(true);
            break;
        }
    }
    void Skill2Free(int comprada)
    {
        switch(comprada)
        {
            case 0:
                button2Skill[0].SetActive(true);
                button2Skill[1].SetActive(false);
            break;
            case 1:
                button2Skill[0].SetActive(false);
                button2Skill[1].SetActive(true);
            break;
        }
    }
    void Skill3Free(int comprada)
    {
        switch(comprada)
        {
            case 0:
                button3Skill[0].SetActive(true);
                button3Skill[1].SetActive(false);
            break;
            case 1:
                button3Skill[0].SetActive(false);
                button3Skill[1].SetActive(true);
            break;
        }
    }
    void Skill4Free(int comprada)
    {
        switch(comprada)
        {
            case 0:
                button4Skill[0].SetActive(true);
                button4Skill[1].SetActive(false);
            break;
            case 1:
                button4Skill[0].SetActive(false);
                button4Skill[1].SetActive(true);
            break;
        }
    }

    void SetSkill(int selectSkill)
    {
        
    }

}
