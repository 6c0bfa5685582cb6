/*
 * Acts as an on-screen button: pressing sends the message named by comando to ObjetoDestino and
 * shows the second of the two mudaCor objects; releasing shows the first again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VirtualButton : MonoBehaviour, IPointerDownHandler,  IPointerUpHandler {
    public GameObject ObjetoDestino;
    public string comando;
    public GameObject[] mudaCor;

    void Start() {
        mudaCor[0].SetActive(true);
        mudaCor[1].SetActive(false);
    }


    public void OnPointerDown(PointerEventData ped) {
        ObjetoDestino.SendMessage(comando, SendMessageOptions.DontRequireReceiver);
        mudaCor[0].SetActive(false);
        mudaCor[1].SetActive(true);
    }
    public void OnPointerUp(PointerEventData ped) {
        mudaCor[0].SetActive(true);
        mudaCor[1].SetActive(false);
    }
    
}
