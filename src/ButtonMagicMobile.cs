/*
 * At Start, reads the MagicOpen PlayerPrefs key. For values 0 to 2, it hides every object in
 * buttonMagicLevels and then shows only the one at that index.
 */
using UnityEngine;

public class ButtonMagicMobile : MonoBehaviour
{
    public GameObject[] buttonMagicLevels;

    // Start is called before the first frame update
    void Start()
    {
        MagicButtonOpen(PlayerPrefs.GetInt("MagicOpen"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void MagicButtonOpen(int magicOpen)
    {
        // A missing key reads as 0, which shows the first button. Any other value above 2 leaves
        // the buttons as the scene set them.
        switch(magicOpen)
        {
            case 0:
                foreach (GameObject g in buttonMagicLevels)
                {
                    g.SetActive(false);
                }
                buttonMagicLevels[0].SetActive(true);

                break;

            case 1:
                foreach (GameObject g in buttonMagicLevels)
                {
                    g.SetActive(false);
                }
                buttonMagicLevels[1].SetActive(true);

                break;

            case 2:
                foreach (GameObject g in buttonMagicLevels)
                {
                    g.SetActive(false);
                }
                buttonMagicLevels[2].SetActive(true);

                break;

            case 3:
                break;

            case 4:
                break;


            

        }
    }
}
