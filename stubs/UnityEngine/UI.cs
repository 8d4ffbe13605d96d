// Stand-in for the Unity engine (not Unity's code): the UI components the scripts use, and the
// events a scene wires to their handlers.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = value < 0f ? 0f : value > 1f ? 1f : value; } }

        // Moves the alpha to the target over the duration; on an inactive object it is set at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            StopCoroutine("Fade");
            if (gameObject.activeInHierarchy) StartCoroutine(Fade(alpha, duration, ignoreTimeScale));
            else color.a = alpha;
        }

        IEnumerator Fade(float alpha, float duration, bool ignoreTimeScale)
        {
            float start = color.a;
            for (float t = 0f; t < duration; t += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime)
            {
                color.a = start + (alpha - start) * t / duration;
                yield return null;
            }
            color.a = alpha;
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerDown, BeginDrag, Drag, EndDrag }

    // The scene's wiring of pointer events to script handlers.
    public class EventTrigger : MonoBehaviour
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public Events.UnityEvent callback = new Events.UnityEvent();
        }

        public List<Entry> triggers = new List<Entry>();
    }
}
