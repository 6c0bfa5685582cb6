/*
 * Turns touches into messages: each touch is raycast from the camera on this object into the 3D
 * physics scene, and the object hit gets Tocar when the touch begins and Tirar when it ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Dpad : MonoBehaviour {

    private Camera cameraD;

    void Start() {
        cameraD = GetComponent<Camera>();
    }

    void Update() {
        if (Input.touchCount > 0) {
            foreach (Touch t in Input.touches) {
                RaycastHit hit;
                // Only 3D colliders can be hit, and touches in the Moved or Stationary phase send
                // nothing.
                if (Physics.Raycast(cameraD.ScreenPointToRay(t.position), out hit)) {
                    GameObject obj = hit.transform.gameObject;
                    switch (t.phase) {
                        case TouchPhase.Began:
                            obj.SendMessage("Tocar", SendMessageOptions.DontRequireReceiver);
                            break;
                        case TouchPhase.Ended:
                            obj.SendMessage("Tirar", SendMessageOptions.DontRequireReceiver);
                            break;
                    }
                }
            }
        }
    }
}
