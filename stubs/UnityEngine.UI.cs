// Stand-in for Unity's UI and event types: only the members that the scripts in src/ call. Not Unity.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour { }

    public class Image : Graphic
    {
        public Sprite sprite;

        public bool IsActive()
        {
            return gameObject.activeSelf && enabled;
        }
    }

    public class Toggle : Behaviour
    {
        bool on;
        public Graphic targetGraphic;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        // A new value raises onValueChanged, as a player's tap does.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
