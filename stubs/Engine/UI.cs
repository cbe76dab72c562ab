// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and TextMesh Pro's
// TextMeshProUGUI: components that hold what the scripts set and read; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>What is typed shows in the field's Text (textComponent), as in Unity.</summary>
    public class InputField : Selectable
    {
        private string typed = string.Empty;
        public Text textComponent;

        public string text
        {
            get { return typed; }
            set
            {
                typed = value;
                if (textComponent != null) textComponent.text = value;
            }
        }
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// Setting isOn fires no event here; Unity's isOn setter invokes onValueChanged.
        /// </summary>
        public bool isOn;
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// The value is not clamped here; Unity keeps it between minValue and maxValue, which are 0
        /// and 1 by default.
        /// </summary>
        public float value;
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor = 1f;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = string.Empty;
    }
}
