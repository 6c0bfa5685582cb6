/*
 * Turns an on-screen button into horizontal input for the PlayerController found in Start: Tocar
 * sets horizontal to -1 or 1 and shows the press highlight, and Tirar sets it back to 0 and hides
 * the highlight. "btnA" and "btnB" do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game1
{
    public class Comandos : MonoBehaviour
    {
        public string nomeBotao;
        private PlayerController player;
        public GameObject colorPress;

        // Start is called before the first frame update
        void Start()
        {
            player = FindObjectOfType<PlayerController>();
            // The highlight starts hidden, so colorPress must be assigned before Start runs.
            colorPress.SetActive(false);
        }

        public void Tocar(){
            switch(nomeBotao){
                case "esquerdo":
                    player.horizontal = -1f;
                    colorPress.SetActive(true);
                    break;
                case "direito":
                    player.horizontal = 1f;
                    colorPress.SetActive(true);
                    break;
                case "btnA":
                    break;
                case "btnB":
                    break;
            }
        }

        public void Tirar(){
            switch(nomeBotao){
                case "esquerdo":
                    // Either button's release sets horizontal to 0, even if the other button's
                    // Tocar ran after it.
                    player.horizontal = 0f;
                    colorPress.SetActive(false);
                    break;
                case "direito":
                    player.horizontal = 0f;
                    colorPress.SetActive(false);
                    break;
                case "btnA":
                    break;
                case "btnB":
                    break;
            }
        }
    }
}
