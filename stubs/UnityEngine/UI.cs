// Stand-in for the Unity engine's UI and events: the members the project's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public partial class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public partial class Selectable : MonoBehaviour { }

    public partial class Button : Selectable
    {
        public partial class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
    }

    public partial class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public Color color { get; set; } = Color.black;
    }

    public partial class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public partial class ScrollRect : MonoBehaviour
    {
        /// <summary>
        /// A plain stored value starting at 1; in Unity this property is computed from the content
        /// and viewport bounds.
        /// </summary>
        public float verticalNormalizedPosition { get; set; } = 1;
    }
}
