// Stand-in for the Unity engine's UI event system: EventSystem, event data, raycast results, the handler interfaces,
// ExecuteEvents and EventTrigger. There is no input device; events come from code (ExecuteEvents, SimulatedPointer).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class BaseEventData
    {
        protected readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
        public bool used { get; private set; }
        public void Use() => used = true;
        public GameObject selectedObject { get => m_EventSystem?.currentSelectedGameObject; set => m_EventSystem?.SetSelectedGameObject(value, this); }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public int pointerId { get; set; } = -1;
        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int clickCount { get; set; }
        public bool eligibleForClick { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public Camera pressEventCamera { get; set; }
        public Camera enterEventCamera { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public int depth;
        public Vector2 screenPosition;
        /// <summary>
        /// Unity's RaycastResult.isValid also needs the raycaster module that made the hit; this
        /// stub has no module field, so any result that holds an object is valid.
        /// </summary>
        public bool isValid => gameObject != null;
    }

    // Also the scene's event system: the first use of current makes one when the scene has none.
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        GameObject m_Selected;

        public static EventSystem current
        {
            get
            {
                if (s_Systems.Count > 0) return s_Systems[0];
                var go = new GameObject("EventSystem");
                DontDestroyOnLoad(go);
                return go.AddComponent<EventSystem>();
            }
        }
        protected override void OnEnable() { base.OnEnable(); s_Systems.Add(this); }
        protected override void OnDisable() { s_Systems.Remove(this); base.OnDisable(); }

        public GameObject currentSelectedGameObject => m_Selected;
        public void SetSelectedGameObject(GameObject selected) => m_Selected = selected;
        /// <summary>
        /// Unity's SetSelectedGameObject also sends deselect to the old object and select to the
        /// new one; this stub only stores the object and sends no events, and it ignores the event
        /// data.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) => m_Selected = selected;

        // Over the UI when a raycast target graphic lies under the mouse or the touch with this id.
        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        /// <summary>
        /// Unity's version asks the input module whether its last pointer event for this id was
        /// over an object; this stub raycasts afresh from Input's positions on each call, using the
        /// mouse position when no touch has this fingerId.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            Vector2 pos = Input.mousePosition;
            for (int i = 0; i < Input.touchCount; i++) if (Input.GetTouch(i).fingerId == pointerId) pos = Input.GetTouch(i).position;
            var hits = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = pos }, hits);
            return hits.Count > 0;
        }

        // The raycast target graphics under eventData.position, topmost (highest canvas order, then latest in the hierarchy) first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(Graphic g, List<int> order)>();
            // Unity gathers hits from raycaster components, such as one GraphicRaycaster per
            // canvas and any physics raycasters; this stub needs no raycaster, takes every Graphic
            // in the scene and finds no physics hits.
            foreach (Graphic g in FindObjectsOfType<Graphic>())
            {
                if (!g.raycastTarget || !BlocksRaycasts(g.transform) || !Contains(g.rectTransform, eventData.position)) continue;
                var order = new List<int>();
                for (Transform t = g.transform; t.parent != null; t = t.parent) order.Insert(0, t.GetSiblingIndex());
                Canvas c = g.canvas;
                order.Insert(0, c != null ? c.rootCanvas.sortingOrder : 0);
                hits.Add((g, order));
            }
            hits.Sort((a, b) => Compare(b.order, a.order));
            for (int i = 0; i < hits.Count; i++)
                raycastResults.Add(new RaycastResult { gameObject = hits[i].g.gameObject, depth = hits.Count - i, screenPosition = eventData.position });
        }
        static int Compare(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++) if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }
        static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g == null || !g.enabled) continue;
                if (!g.blocksRaycasts) return false;
                if (g.ignoreParentGroups) break;
            }
            return true;
        }

        // The camera of the canvas that holds t; none for an overlay canvas, where world units are screen pixels.
        internal static Camera EventCamera(Transform t)
        {
            Canvas c = t.GetComponentInParent<Canvas>();
            return c != null && c.rootCanvas.renderMode != RenderMode.ScreenSpaceOverlay ? c.rootCanvas.worldCamera : null;
        }
        internal static Vector2 ToScreen(Vector3 world, Camera cam) => cam != null ? (Vector2)cam.WorldToScreenPoint(world) : (Vector2)world;
        internal static Vector2 ScreenCenter(RectTransform rt)
        {
            var c = new Vector3[4];
            rt.GetWorldCorners(c);
            return ToScreen((c[0] + c[2]) * 0.5f, EventCamera(rt));
        }
        static bool Contains(RectTransform rt, Vector2 screen)
        {
            if (rt == null) return false;
            var c = new Vector3[4];
            rt.GetWorldCorners(c);
            Camera cam = EventCamera(rt);
            Vector2 min = ToScreen(c[0], cam), max = min;
            for (int i = 1; i < 4; i++) { Vector2 p = ToScreen(c[i], cam); min = Vector2.Min(min, p); max = Vector2.Max(max, p); }
            return screen.x >= min.x && screen.x <= max.x && screen.y >= min.y && screen.y <= max.y;
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick((PointerEventData)d);
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter((PointerEventData)d);
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit((PointerEventData)d);
        public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag((PointerEventData)d);
        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag((PointerEventData)d);
        /// <summary>
        /// Unity also offers handlers such as dropHandler, scrollHandler, selectHandler and
        /// initializePotentialDrag; this stub has only these eight, so OnDrop is reached only by
        /// calling it directly.
        /// </summary>
        public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag((PointerEventData)d);

        // Calls every enabled component of the active target that implements T; true when there was one.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            var handlers = new List<T>();
            foreach (T h in target.GetComponents<T>()) if (!(h is Behaviour b) || b.isActiveAndEnabled) handlers.Add(h);
            foreach (T h in handlers)
            {
                try { functor(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }
        // Runs the event on root or the nearest parent that handles it, and returns that object.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            if (go == null || !go.activeInHierarchy) return false;
            foreach (T h in go.GetComponents<T>()) if (!(h is Behaviour b) || b.isActiveAndEnabled) return true;
            return false;
        }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }

    // Clicks a GameObject as a left mouse press and release over it would: pointer down goes up the parents to the first
    // handler, pointer up goes to the pressed object, and the click goes to it when it is also the click handler of target.
    // Returns true when a click handler ran, or when a press handler took it and nothing there takes a click (a long-press trigger).
    public static class SimulatedPointer
    {
        public static bool Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            // A graphic that is no raycast target takes no pointer: the click passes it by.
            var graphic = target.GetComponent<Graphic>();
            if (graphic != null && !graphic.raycastTarget) return false;
            var rt = target.transform as RectTransform;
            Vector2 pos = rt != null ? EventSystem.ScreenCenter(rt) : Vector2.zero;
            Camera cam = EventSystem.EventCamera(target.transform);
            var hit = new RaycastResult { gameObject = target, screenPosition = pos };
            var data = new PointerEventData(EventSystem.current)
            {
                pointerId = -1, button = PointerEventData.InputButton.Left, position = pos, pressPosition = pos, clickCount = 1,
                eligibleForClick = true, pointerCurrentRaycast = hit, pointerPressRaycast = hit, rawPointerPress = target,
                pressEventCamera = cam, enterEventCamera = cam
            };
            // A tap as a touch gives it: the finger enters the object (and its parents), presses, releases, clicks and leaves.
            for (Transform t = target.transform; t != null; t = t.parent) ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (pressed == null) pressed = clickHandler;
            data.pointerPress = pressed;
            if (pressed == null) return false;
            // When Unity's input module handles a real press, it also moves the EventSystem
            // selection, sends initializePotentialDrag, and on release sends drop. This simulated
            // click sends none of these and leaves the selection as it was.
            ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
            bool clicked = pressed == clickHandler && data.eligibleForClick && ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerClickHandler);
            for (Transform t = target.transform; t != null; t = t.parent) ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
            return clicked || clickHandler == null;
        }

        // A finger tapping the screen where the main camera shows a world object (Input's touch, this frame): the game's own
        // touch handling takes it. False when there is no main camera.
        public static bool Tap(GameObject target)
        {
            if (target == null || Camera.main == null) return false;
            Input.s_tapped = target.transform;
            Input.s_tapFrame = Time.frameCount;
            return true;
        }

        // A finger on the target dragged offset pixels from its centre and held there (a joystick): BeginDrag and Drag;
        // Release lifts it (EndDrag). False when nothing there takes a drag.
        public static bool Drag(GameObject target, Vector2 offset) => Dragged(target, offset, ExecuteEvents.beginDragHandler) && Dragged(target, offset, ExecuteEvents.dragHandler);
        public static bool Release(GameObject target) => Dragged(target, Vector2.zero, ExecuteEvents.endDragHandler);
        static bool Dragged<T>(GameObject target, Vector2 offset, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler
        {
            GameObject handler = target != null && target.activeInHierarchy ? ExecuteEvents.GetEventHandler<T>(target) : null;
            if (handler == null) return false;
            var rt = target.transform as RectTransform;
            Vector2 centre = rt != null ? EventSystem.ScreenCenter(rt) : Vector2.zero;
            Camera cam = EventSystem.EventCamera(target.transform);
            var hit = new RaycastResult { gameObject = target, screenPosition = centre };
            var data = new PointerEventData(EventSystem.current)
            {
                pointerId = -1, button = PointerEventData.InputButton.Left, position = centre + offset, pressPosition = centre, delta = offset,
                pointerCurrentRaycast = hit, pointerPressRaycast = hit, rawPointerPress = target, pointerPress = handler, pressEventCamera = cam, enterEventCamera = cam
            };
            return ExecuteEvents.Execute(handler, data, f);
        }
    }

    /// <summary>
    /// Unity's enum also has Scroll, UpdateSelected, Select, Deselect, Move,
    /// InitializePotentialDrag, Submit and Cancel. This stub keeps Unity's numbers for the kinds it
    /// has, so saved entries of those kinds still match. EventTrigger never calls Execute with any
    /// other value, so such entries never fire.
    /// </summary>
    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, BeginDrag = 13, EndDrag = 14 }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        [SerializeField] List<Entry> m_Delegates;

        public List<Entry> triggers { get => m_Delegates ?? (m_Delegates = new List<Entry>()); set => m_Delegates = value; }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray()) if (e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
        public virtual void OnDrop(PointerEventData eventData) => Execute(EventTriggerType.Drop, eventData);
    }
}
