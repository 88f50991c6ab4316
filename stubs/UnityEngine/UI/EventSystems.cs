// Stand-in of the Unity engine (not the real engine): UIBehaviour, EventSystem and input modules, pointer event data, handler interfaces and ExecuteEvents. There is no raycasting: the host and tests deliver pointer events with ExecuteEvents.Execute.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> sSystems = new List<EventSystem>();

        static EventSystem() { Player.ResetAll += () => sSystems.Clear(); }

        public static EventSystem current
        {
            get
            {
                sSystems.RemoveAll(e => e == null);
                return sSystems.Count > 0 ? sSystems[0] : null;
            }
            set
            {
                // Setting a system that is not enabled still puts it first here; Unity logs an
                // error and leaves the list as it is.
                if (value == null) return;
                sSystems.Remove(value);
                sSystems.Insert(0, value);
            }
        }

        protected override void OnEnable() { base.OnEnable(); if (!sSystems.Contains(this)) sSystems.Add(this); }
        protected override void OnDisable() { sSystems.Remove(this); base.OnDisable(); }
    }

    public class StandaloneInputModule : UIBehaviour { }

    [Obsolete("TouchInputModule is no longer required as Touch input is now handled in StandaloneInputModule.")]
    public class TouchInputModule : UIBehaviour { }

    public class BaseEventData
    {
        readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public GameObject pointerEnter;
        public GameObject pointerPress { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public int clickCount { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        static readonly EventFunction<IPointerDownHandler> sDown = (h, e) => h.OnPointerDown(ValidateEventData<PointerEventData>(e));
        static readonly EventFunction<IPointerUpHandler> sUp = (h, e) => h.OnPointerUp(ValidateEventData<PointerEventData>(e));
        static readonly EventFunction<IPointerClickHandler> sClick = (h, e) => h.OnPointerClick(ValidateEventData<PointerEventData>(e));
        static readonly EventFunction<IPointerExitHandler> sExit = (h, e) => h.OnPointerExit(ValidateEventData<PointerEventData>(e));

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return sDown; } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return sUp; } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return sClick; } }
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return sExit; } }

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T t = data as T;
            if (t == null) throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data == null ? "null" : data.GetType().Name, typeof(T).Name));
            return t;
        }

        // Calls the functor on every component of an active target that implements T and, if a Behaviour, is enabled.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            // An inactive target returns false here; Unity filters only Behaviours by
            // isActiveAndEnabled, so other handler components on it would still run.
            if (target == null || !target.activeInHierarchy) return false;
            List<Component> comps = new List<Component>();
            target.GetComponents<Component>(comps);
            List<T> handlers = new List<T>();
            foreach (Component c in comps)
                if (c is T h && c != null && (!(c is Behaviour b) || b.enabled)) handlers.Add(h);
            foreach (T h in handlers)
            {
                try { functor(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }
    }
}
