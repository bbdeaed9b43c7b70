// Stand-in for UnityEngine.EventSystems: EventSystem (current), the pointer handler interfaces, event
// data, EventTrigger and ExecuteEvents, which hands an event to the active and enabled handlers of an
// object as Unity does (there is no pointer device: a host or a test sends the events).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public enum EventTriggerType
    {
        /// <summary>
        /// Only PointerDown and PointerClick exist here, with Unity's numbers; Unity's other
        /// trigger types such as PointerEnter and Drag are absent.
        /// </summary>
        PointerDown = 2,
        PointerClick = 4,
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped, so this data carries no selected object or input
        /// module, unlike Unity's BaseEventData.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        /// <summary>
        /// Holds no position, button or click count, unlike Unity's PointerEventData.
        /// </summary>
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();
        private static EventSystem currentSystem;

        /// <summary>The last enabled EventSystem, as in Unity; can be set.</summary>
        public static EventSystem current
        {
            get { return currentSystem != null ? currentSystem : null; }
            set { currentSystem = value; }
        }

        protected virtual void OnEnable()
        {
            systems.Add(this);
            if (currentSystem == null)
            {
                currentSystem = this;
            }
        }

        protected virtual void OnDisable()
        {
            systems.Remove(this);
            if (currentSystem == this)
            {
                currentSystem = systems.Count > 0 ? systems[0] : null;
            }
        }

        /// <summary>Stand-in only: forgets every event system (between tests).</summary>
        internal static void ResetAll()
        {
            systems.Clear();
            currentSystem = null;
        }
    }

    /// <summary>
    /// Reads no input, unlike Unity's module, which turns mouse and touch into pointer events.
    /// </summary>
    public class StandaloneInputModule : UIBehaviour
    {
    }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField]
        private List<Entry> m_Delegates;

        public List<Entry> triggers
        {
            get
            {
                if (m_Delegates == null)
                {
                    m_Delegates = new List<Entry>();
                }
                return m_Delegates;
            }
            set { m_Delegates = value; }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry entry in triggers.ToList())
            {
                if (entry.eventID == id && entry.callback != null)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerDown, eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerClick, eventData);
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler
        {
            get { return (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d)); }
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler
        {
            get { return (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d)); }
        }

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T result = data as T;
            if (result == null)
            {
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
            }
            return result;
        }

        /// <summary>
        /// Calls the handler on every active and enabled component of the object that implements it;
        /// true when there was one.
        /// </summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }
            var handlers = target.GetComponents<Component>()
                .Where(c => c is T && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled))
                .Cast<T>().ToList();
            foreach (T handler in handlers)
            {
                // A throwing handler stops the loop and the exception leaves Execute; Unity logs
                // each one with Debug.LogException and goes on.
                functor(handler, eventData);
            }
            return handlers.Count > 0;
        }
    }
}
