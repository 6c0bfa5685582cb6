// Stand-in for the Unity engine: renderer, animation and audio parts (nothing drawn or heard) and the UI
// widgets and pointer events that src/ uses.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        /// <summary>No sound is played here.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }
}

namespace UnityEngine.UI
{
    /// <summary>The value stays between minValue and maxValue (0 and 1 unless set).</summary>
    public class Slider : MonoBehaviour
    {
        float min, max = 1f, current;
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = System.Math.Clamp(value, min, max); } }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityStandardAssets.Cameras
{
    /// <summary>Base of the camera rigs; the rig in src/ calls nothing of it.</summary>
    public abstract class AbstractTargetFollower : UnityEngine.MonoBehaviour { }
}
