// Stand-in for Unity's UI (UnityEngine.UI) and its pointer events (UnityEngine.EventSystems): the state the
// scripts read and write; the host presses a pointer-down handler as a touch would.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
    }

    // A touch flips the toggle.
    public class Toggle : Selectable, IPointerDownHandler
    {
        public bool isOn;
        public void OnPointerDown(PointerEventData eventData) => isOn = !isOn;
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}
