// Stand-in for Unity's UI and event system: images, texts and buttons hold their state, a pointer
// click reaches a button only while it is interactable, and RaycastAll hit-tests the rects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>The placeholder sprites have no pixels, so there is no native size to take.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour, EventSystems.IPointerClickHandler
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(EventSystems.PointerEventData eventData)
        {
            if (interactable) onClick.Invoke();
        }

        public class ButtonClickedEvent
        {
            private Action calls;
            public void AddListener(Action call) => calls += call;
            public void RemoveAllListeners() => calls = null;
            public void Invoke() => calls?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        /// <summary>Enabled raycast targets on active objects whose rect holds the point, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            var p = eventData.position;
            foreach (var g in Engine.Active.Reverse())
            {
                var graphic = g.GetComponent<UI.Graphic>();
                if (graphic && graphic.enabled && graphic.raycastTarget && g.transform is RectTransform r
                    && Math.Abs(p.x - r.position.x) * 2 <= r.size.x && Math.Abs(p.y - r.position.y) * 2 <= r.size.y)
                {
                    raycastResults.Add(new RaycastResult { gameObject = g });
                }
            }
        }
    }
}
