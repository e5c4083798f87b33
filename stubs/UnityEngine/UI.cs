// Stands in for the engine's UnityEngine.UI: graphics (Image, Text), Button, Toggle, ToggleGroup, Slider and HorizontalLayoutGroup.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.UI
{
    /// <summary>A UI element that shows something; with raycastTarget it blocks pointers (see EventSystem).</summary>
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Sizes the rect to the sprite's pixels, collapsing the anchors to anchorMin.</summary>
        public void SetNativeSize()
        {
            if (sprite == null)
                return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public TextAnchor alignment;
    }

    public class Selectable : MonoBehaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.toggles.Remove(this);
                m_Group = value;
                m_Group?.toggles.Add(this);
            }
        }

        /// <summary>
        /// A new value raises onValueChanged; setting the same value does nothing. While this toggle and its group
        /// are active, turning on turns the group's others off first, and the group's only toggle on stays on.
        /// </summary>
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                if (m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled && (m_IsOn || !m_Group.toggles.Any(t => t.m_IsOn)))
                {
                    m_IsOn = true;
                    foreach (Toggle t in m_Group.toggles.ToList())
                        if (t != this)
                            t.isOn = false;
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }
    }

    /// <summary>Its toggles are a radio group: one on at a time, and switching off the one on is not allowed.</summary>
    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    /// <summary>A press or drag on the slider sets the value where the finger is along its width.</summary>
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1;
        [SerializeField] private float m_Value;
        public bool wholeNumbers;

        public float minValue { get => m_MinValue; set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }

        /// <summary>Clamped to minValue..maxValue, and rounded when wholeNumbers.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                m_Value = wholeNumbers ? Mathf.RoundToInt(v) : v;
            }
        }

        public void OnPointerDown(PointerEventData eventData) => OnDrag(eventData);

        public void OnDrag(PointerEventData eventData)
        {
            var rt = (RectTransform)transform;
            float t = (eventData.position.x - rt.position.x - rt.rect.x) / rt.rect.width;
            value = Mathf.Lerp(m_MinValue, m_MaxValue, t);
        }
    }

    /// <summary>
    /// Lays the active RectTransform children out left to right from the left edge of its rect, each
    /// anchored at the top left and centred vertically, spacing apart.
    /// </summary>
    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public float spacing;

        private void OnEnable() => Layout();

        private void LateUpdate() => Layout();

        private void Layout()
        {
            float x = 0, parentHeight = ((RectTransform)transform).rect.height;
            for (int i = 0; i < transform.childCount; i++)
            {
                if (!(transform.GetChild(i) is RectTransform child) || !child.gameObject.activeSelf)
                    continue;
                child.anchorMin = child.anchorMax = new Vector2(0, 1);
                float w = child.sizeDelta.x, h = child.sizeDelta.y;
                child.anchoredPosition = new Vector2(x + w * child.pivot.x, -parentHeight / 2 + h * (child.pivot.y - 0.5f));
                x += w + spacing;
            }
        }
    }
}
