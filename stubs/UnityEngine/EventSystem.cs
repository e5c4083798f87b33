// Stands in for the engine's UnityEngine.EventSystems: pointer-over checks, drags and clicks of touches on the overlay UI.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public int pointerId;
        public Vector2 position, delta;
        internal GameObject pressed, dragTarget;
        internal bool dragging;
    }

    public class EventSystem : MonoBehaviour
    {
        /// <summary>The event system that woke up last.</summary>
        public static EventSystem current { get; set; }

        private static readonly Dictionary<int, PointerEventData> pointers = new Dictionary<int, PointerEventData>();

        private void Awake()
        {
            current = this;
            pointers.Clear();
        }

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);

        /// <summary>Whether that finger (or the mouse, for -1 or a finger 0 that is not down) is over a UI graphic.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            foreach (Touch t in Input.touches)
                if (t.fingerId == pointerId)
                    return Raycast(t.position) != null;
            return pointerId <= 0 && Raycast(Input.mousePosition) != null;
        }

        /// <summary>The topmost active UI element under the point that shows an enabled raycast-target Image or Text.</summary>
        private static GameObject Raycast(Vector2 point)
        {
            GameObject top = null;
            foreach (GameObject go in Host.SceneObjects())
            {
                Graphic g = go.GetComponent<Graphic>();
                if (g != null && g.enabled && g.raycastTarget && go.activeInHierarchy
                    && go.transform is RectTransform rt && rt.ContainsScreenPoint(point))
                    top = go;
            }
            return top;
        }

        private static IEnumerable<T> Handlers<T>(GameObject go) =>
            go.components.OfType<MonoBehaviour>().Where(m => m.isActiveAndEnabled).OfType<T>().ToList();

        private static GameObject Target<T>(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Any())
                    return t.gameObject;
            return null;
        }

        private static Selectable ClickTarget(GameObject go)
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
            {
                Selectable s = t.GetComponent<Selectable>();
                if ((s is Button || s is Toggle) && s.enabled && s.gameObject.activeInHierarchy)
                    return s;
            }
            return null;
        }

        private static void Send<T>(GameObject target, Action<T> handle)
        {
            if (target != null)
                foreach (T h in Handlers<T>(target))
                    Execute(() => handle(h));
        }

        /// <summary>Runs a UI handler; an exception it throws is logged and the frame goes on.</summary>
        private static void Execute(Action handle)
        {
            try
            {
                handle();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Called once a frame after the touches are updated: a touch that begins presses the UI element under it;
        /// its first move begins a drag on the nearest drag handler of that element or its parents, each move drags,
        /// and lifting ends the drag, or without a drag clicks the Button or Toggle pressed if still under the finger.
        /// </summary>
        internal static void ProcessFrame()
        {
            if (current == null || !current.isActiveAndEnabled)
            {
                pointers.Clear();
                return;
            }
            foreach (Touch touch in Input.touches)
            {
                PointerEventData e;
                if (touch.phase == TouchPhase.Began)
                {
                    e = pointers[touch.fingerId] = new PointerEventData
                    {
                        pointerId = touch.fingerId, position = touch.position,
                        pressed = Raycast(touch.position)
                    };
                    e.dragTarget = e.pressed == null ? null : Target<IDragHandler>(e.pressed);
                    if (e.pressed != null)
                        Send<IPointerDownHandler>(Target<IPointerDownHandler>(e.pressed), h => h.OnPointerDown(e));
                    continue;
                }
                if (!pointers.TryGetValue(touch.fingerId, out e))
                    continue;
                e.delta = touch.position - e.position;
                e.position = touch.position;
                if (touch.phase == TouchPhase.Moved && e.dragTarget != null)
                {
                    if (!e.dragging)
                    {
                        e.dragging = true;
                        Send<IBeginDragHandler>(e.dragTarget, h => h.OnBeginDrag(e));
                    }
                    Send<IDragHandler>(e.dragTarget, h => h.OnDrag(e));
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    pointers.Remove(touch.fingerId);
                    if (e.dragging)
                    {
                        Send<IEndDragHandler>(e.dragTarget, h => h.OnEndDrag(e));
                        continue;
                    }
                    Selectable s = ClickTarget(e.pressed);
                    if (s == null || ClickTarget(Raycast(touch.position)) != s)
                        continue;
                    if (s is Button b)
                        Execute(b.onClick.Invoke);
                    else
                        Execute(() => ((Toggle)s).isOn = !((Toggle)s).isOn);
                }
            }
        }
    }
}
