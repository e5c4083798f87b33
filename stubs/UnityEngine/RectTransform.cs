// Stands in for the engine's RectTransform and RectTransformUtility on a screen-space overlay canvas (screen pixels).
namespace UnityEngine
{
    /// <summary>
    /// The parent's rect (the whole screen when the parent is no RectTransform) holds the anchor region;
    /// the size is that region's size plus sizeDelta, and the pivot sits at the anchor reference point
    /// (the region lerped by pivot) plus anchoredPosition. localScale plays no part.
    /// </summary>
    public class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_AnchoredPosition;
        [SerializeField] private Vector2 m_SizeDelta;
        [SerializeField] private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
        public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }
        public Vector2 anchorMin { get => m_AnchorMin; set => m_AnchorMin = value; }
        public Vector2 anchorMax { get => m_AnchorMax; set => m_AnchorMax = value; }

        /// <summary>The rect relative to the pivot.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = Size(ParentRect());
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        /// <summary>The pivot's screen point; setting it moves anchoredPosition.</summary>
        public override Vector3 position
        {
            get => PivotPoint(ParentRect());
            set => m_AnchoredPosition += (Vector2)value - PivotPoint(ParentRect());
        }

        internal bool ContainsScreenPoint(Vector2 p) => ScreenRect().Contains(p);

        private Rect ScreenRect()
        {
            Rect parentRect = ParentRect();
            Vector2 size = Size(parentRect), p = PivotPoint(parentRect);
            return new Rect(p.x - m_Pivot.x * size.x, p.y - m_Pivot.y * size.y, size.x, size.y);
        }

        private Rect ParentRect() => parent is RectTransform p ? p.ScreenRect() : new Rect(0, 0, Screen.width, Screen.height);

        private Vector2 Size(Rect r) => (m_AnchorMax - m_AnchorMin) * r.size + m_SizeDelta;

        private Vector2 PivotPoint(Rect r)
        {
            Vector2 reference = m_AnchorMin + (m_AnchorMax - m_AnchorMin) * m_Pivot;
            return new Vector2(r.x, r.y) + reference * r.size + m_AnchoredPosition;
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point relative to the rect's pivot; the camera is not used by an overlay canvas.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
