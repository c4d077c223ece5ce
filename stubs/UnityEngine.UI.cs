// Stand-in for the Unity engine's UI, Events, EventSystems and SceneManagement parts: only the
// members that src/ calls. Nothing is drawn; the host prints what these hold.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic { public string text { get; set; } }
    public class Image : Graphic { public Sprite sprite { get; set; } }

    public class Selectable : Component
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        // A click reaches the listeners only while the button is interactable.
        public void OnPointerClick(PointerEventData _eventData)
        {
            if (interactable)
                onClick.Invoke();
        }
    }

    public class Scrollbar : Selectable { public float value { get; set; } }
    public class ScrollRect : Component { public Scrollbar verticalScrollbar { get; set; } }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction calls;
        public void AddListener(UnityAction _call) => calls += _call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component { }
    public class PointerEventData { public PointerEventData(EventSystem _eventSystem) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }

    // Records the scene asked for; there are no scene files to load here.
    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string _sceneName)
        {
            active = new Scene { name = _sceneName };
            Debug.Log("LoadScene: " + _sceneName);
        }
    }
}
