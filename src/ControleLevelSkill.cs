/*
 * Locks every level button whose 1-based position is above the saved SkillsLiberacao value. For
 * example, with 2, buttons 0 and 1 stay interactable and the rest are disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControleLevelSkill : MonoBehaviour
{
    // Start is called before the first frame update
    public Button[] levelButton;
    void Start()
    {
        int levelAtual = PlayerPrefs.GetInt("SkillsLiberacao");

        for(int i = 0; i < levelButton.Length; i++)
        {
            if((i+1) > levelAtual)
            {
                levelButton[i].interactable = false;
            }
        }

    }
}
