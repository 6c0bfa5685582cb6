/*
 * On start, reads the saved MagicOpen value, turns off every entry of m_Levels, then turns on only
 * the entry at that index (0, 1 or 2). Any other value leaves every object as it was. The chosen
 * index must exist in m_Levels.
 */
using UnityEngine;

public class PlayerMagicLevel : MonoBehaviour
{

    public GameObject[] m_Levels;
    // Start is called before the first frame update
    void Start()
    {
        MagicLevelOpen(PlayerPrefs.GetInt("MagicOpen"));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void MagicLevelOpen(int magicOpen)
    {
        switch(magicOpen)
        {
            case 0:
                foreach(var i in m_Levels)
                {
                    i.SetActive(false);  
                }
                m_Levels[0].SetActive(true);    
            break;
            case 1:
                 foreach(var i in m_Levels)
                {
                    i.SetActive(false);  
                }
                m_Levels[1].SetActive(true);    
            break;
            case 2:
                 foreach(var i in m_Levels)
                {
                    i.SetActive(false);  
                }
                m_Levels[2].SetActive(true);    
            break;
        }
    }
}
