// Stand-in of the Unity engine's UI (not Unity itself): texts, images, buttons and input fields keep
// their values; a click or typing comes from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var l in listeners.ToArray())
                try { l(); } catch (Exception e) { Engine.Report(e); }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (var l in listeners.ToArray())
                try { l(arg0); } catch (Exception e) { Engine.Report(e); }
        }
    }
}

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public FontStyle fontStyle;
    }

    public class Image : Behaviour
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Color color = Color.white;
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1;
    }

    /// <summary>Clicked by the host: only an enabled button of an active object.</summary>
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override Component CloneValues()
        {
            var copy = (Button)base.CloneValues();
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }
    }

    public class InputField : Behaviour
    {
        public class OnChangeEvent : UnityEvent<string> { }
        /// <summary>
        /// A plain field: assigning text here raises no onValueChanged, unlike Unity, where setting
        /// InputField.text invokes it.
        /// </summary>
        public string text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
    }
}
