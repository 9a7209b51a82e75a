// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems), written
// from the scripts' calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        /// <summary>Where it lies on the screen (the stand-in layout, set by the host).</summary>
        public Rect screenRect;
    }

    public class Image : Graphic { public Sprite sprite; }
    public class RawImage : Graphic { public Texture texture; }
    public class Text : Graphic { public string text; }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action call in listeners.ToList()) call(); }
        }
    }

    public class Toggle : Selectable { public bool isOn; }
    public class InputField : Selectable { public string text = ""; }

    public class Slider : Selectable
    {
        /// <summary>
        /// The value is clamped to a fixed 0 to 1 and nothing is raised when it changes. Unity's
        /// Slider clamps to its minValue and maxValue and raises onValueChanged.
        /// </summary>
        float current;
        /// <summary>From 0 to 1.</summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, 0, 1); } }
    }

    public class Canvas : Behaviour { }

    /// <summary>Hits the active graphics under its canvas whose screen rectangle holds the point, topmost first.</summary>
    public class GraphicRaycaster : Behaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (Graphic g in GetComponentsInChildren<Graphic>().Where(g => g.enabled).Reverse())
                if (g.screenRect.Contains(eventData.position)) resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { public GameObject gameObject; }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() { current = this; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        /// <summary>
        /// Appends each enabled raycaster's hits in the order the raycasters are found. Unity's
        /// RaycastAll first clears the list and then sorts all the hits.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (UI.GraphicRaycaster raycaster in FindObjectsOfType(typeof(UI.GraphicRaycaster)))
                if (raycaster.enabled) raycaster.Raycast(eventData, raycastResults);
        }

        /// <summary>The remote's OK key submits the selected interactable button, as Unity's input module does.</summary>
        internal static void Submit()
        {
            if (!Input.GetKeyDown(KeyCode.JoystickButton0) || current == null) return;
            GameObject selected = current.currentSelectedGameObject;
            UI.Button button = selected == null || !selected.activeInHierarchy ? null : selected.GetComponent<UI.Button>();
            if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
        }
    }
}
