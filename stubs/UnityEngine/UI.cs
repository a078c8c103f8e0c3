// Stand-in for Unity's UI components (UnityEngine.UI): they keep their values; the host program
// presses buttons, types into fields and prints the texts.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() { return isActiveAndEnabled; }
    }

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        public Image image { get { return GetComponent<Image>() ?? gameObject.AddComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> _listeners = new List<Action>();
            public void AddListener(Action call) { _listeners.Add(call); }
            public void Invoke() { foreach (var call in _listeners.ToArray()) call(); }
        }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        // A copy made by Instantiate keeps no listeners that were added at run time.
        internal void ResetListeners() { onClick = new ButtonClickedEvent(); }
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = string.Empty;
    }
}
