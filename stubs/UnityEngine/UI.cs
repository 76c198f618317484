// Stand-in for the Unity engine's UI, event-system and event types: they keep the state the scripts
// set; there is no renderer.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1f;
        public float value;
    }

    public class Button : Behaviour
    {
        /// <summary>The persistent click listeners that a scene sets: target and method name.</summary>
        public readonly List<(Object target, string method)> onClick = new List<(Object, string)>();
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public enum UnityEventCallState { Off, RuntimeOnly }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerUp }

    public class EventTrigger : Behaviour
    {
        public List<Entry> triggers = new List<Entry>();

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>Keeps the persistent listeners that a scene sets: target, method name and state.</summary>
        public class TriggerEvent
        {
            public readonly List<(Object target, string method, UnityEventCallState state)> listeners = new List<(Object, string, UnityEventCallState)>();
            public int GetPersistentEventCount() => listeners.Count;
            public string GetPersistentMethodName(int index) => listeners[index].method;
            public Object GetPersistentTarget(int index) => listeners[index].target;
            public void SetPersistentListenerState(int index, UnityEventCallState state) => listeners[index] = (listeners[index].target, listeners[index].method, state);
        }
    }
}
