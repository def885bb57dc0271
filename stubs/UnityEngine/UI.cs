// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): not Unity, only what
// src/ calls. Nothing is drawn; a tap is the host invoking a Button's onClick or setting a Toggle's
// isOn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material = new Material();
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Sizes the rect to the sprite's pixels.</summary>
        public void SetNativeSize()
        {
            if (sprite) ((RectTransform)transform).sizeDelta = new Vector2(sprite.width, sprite.height);
        }
    }

    public sealed class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public sealed class Outline : Behaviour { }

    public class Selectable : Behaviour
    {
        public Image image => GetComponent<Image>();
    }

    public sealed class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public sealed class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private ToggleGroup _group;
        private bool _isOn;

        public ToggleGroup group
        {
            get => _group;
            set
            {
                _group?.toggles.Remove(this);
                _group = value;
                _group?.toggles.Add(this);
            }
        }

        /// <summary>A new value calls onValueChanged; turning this on first turns the others of its group off.</summary>
        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                // Switching a toggle off always works here, even when it is the last one on in its
                // group; Unity refuses that while the group's allowSwitchOff is false.
                if (value && _group)
                    foreach (Toggle other in _group.toggles.ToArray())
                        if (other && other != this) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public sealed class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public sealed class GridLayoutGroup : Behaviour
    {
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();
    }
}
