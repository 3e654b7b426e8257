// Stand-in for the Unity engine's UI layout: layout groups place their active children (from the upper left, children
// keep their own size), ContentSizeFitter sizes its object to the preferred size. Runs each frame end and on demand.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        static readonly List<UIBehaviour> s_Active = new List<UIBehaviour>();
        internal static void Register(UIBehaviour c) { if (!s_Active.Contains(c)) s_Active.Add(c); }
        internal static void Unregister(UIBehaviour c) => s_Active.Remove(c);

        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot != null) Apply(layoutRoot.GetComponentsInChildren<UIBehaviour>().Where(c => c.isActiveAndEnabled && (c is LayoutGroup || c is ContentSizeFitter)));
        }
        internal static void UpdateAll() => Apply(s_Active.ToArray().Where(c => c && c.isActiveAndEnabled));

        // Deepest objects first, so a parent measures children already sized; on one object the fitter goes before the group.
        static void Apply(IEnumerable<UIBehaviour> items)
        {
            foreach (UIBehaviour c in items.OrderByDescending(Depth).ThenBy(c => c is LayoutGroup ? 1 : 0))
            {
                if (c is ContentSizeFitter f) { f.SetLayoutHorizontal(); f.SetLayoutVertical(); }
                else ((LayoutGroup)c).Arrange();
            }
        }
        static int Depth(Component c) { int d = 0; for (Transform t = c.transform; t != null; t = t.parent) d++; return d; }

        // The largest preferred size the object's layout elements report; 0 when it has none.
        internal static float PreferredSize(RectTransform rt, int axis)
        {
            float size = 0f;
            foreach (ILayoutElement e in rt.GetComponents<ILayoutElement>())
                if (!(e is Behaviour b) || b.isActiveAndEnabled) size = Mathf.Max(size, axis == 0 ? e.preferredWidth : e.preferredHeight);
            return size;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
        /// <summary>
        /// childAlignment is stored but Arrange never reads it. Unity's layout groups shift their
        /// children inside the padded area by it.
        /// </summary>
        public TextAnchor childAlignment { get => m_ChildAlignment; set => m_ChildAlignment = value; }

        protected RectTransform rectTransform => transform as RectTransform;
        protected List<RectTransform> rectChildren
        {
            get
            {
                var l = new List<RectTransform>();
                // Unity also leaves out children whose LayoutElement sets ignoreLayout; here every
                // active RectTransform child is measured and placed.
                foreach (Transform t in transform) if (t is RectTransform rt && t.gameObject.activeInHierarchy) l.Add(rt);
                return l;
            }
        }

        public abstract float preferredWidth { get; }
        public abstract float preferredHeight { get; }
        internal abstract void Arrange();

        protected override void OnEnable() { base.OnEnable(); LayoutRebuilder.Register(this); }
        protected override void OnDisable() { LayoutRebuilder.Unregister(this); base.OnDisable(); }

        protected void Place(RectTransform child, float left, float top, Vector2 size)
        {
            child.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, left, size.x);
            child.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, top, size.y);
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        public float spacing { get => m_Spacing; set => m_Spacing = value; }
        internal abstract int Axis { get; }

        float Preferred(int axis)
        {
            List<RectTransform> children = rectChildren;
            float pad = axis == 0 ? m_Padding.horizontal : m_Padding.vertical, sum = 0f;
            foreach (RectTransform c in children) sum = axis == Axis ? sum + c.rect.size[axis] : Mathf.Max(sum, c.rect.size[axis]);
            return pad + sum + (axis == Axis && children.Count > 1 ? m_Spacing * (children.Count - 1) : 0f);
        }
        public override float preferredWidth => Preferred(0);
        public override float preferredHeight => Preferred(1);

        internal override void Arrange()
        {
            float pos = Axis == 0 ? m_Padding.left : m_Padding.top;
            foreach (RectTransform c in rectChildren)
            {
                Vector2 size = c.rect.size;
                if (Axis == 0) Place(c, pos, m_Padding.top, size); else Place(c, m_Padding.left, pos, size);
                pos += size[Axis] + m_Spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { internal override int Axis => 0; }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { internal override int Axis => 1; }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;
        public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
        public Vector2 spacing { get => m_Spacing; set => m_Spacing = value; }
        public Constraint constraint { get => m_Constraint; set => m_Constraint = value; }
        public int constraintCount { get => m_ConstraintCount; set => m_ConstraintCount = Mathf.Max(1, value); }

        // Columns: fixed, derived from the fixed row count, or as many cells as fit the width.
        int Columns(int count, bool forPreferredWidth)
        {
            if (m_Constraint == Constraint.FixedColumnCount) return m_ConstraintCount;
            if (m_Constraint == Constraint.FixedRowCount) return Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
            if (forPreferredWidth) return Mathf.CeilToInt(Mathf.Sqrt(count));
            float width = rectTransform.rect.width - m_Padding.horizontal + m_Spacing.x + 0.001f;
            return Mathf.Max(1, Mathf.FloorToInt(width / (m_CellSize.x + m_Spacing.x)));
        }
        public override float preferredWidth
        {
            get { int n = Mathf.Max(1, Columns(rectChildren.Count, true)); return m_Padding.horizontal + (m_CellSize.x + m_Spacing.x) * n - m_Spacing.x; }
        }
        public override float preferredHeight
        {
            get
            {
                int count = rectChildren.Count;
                int rows = m_Constraint == Constraint.FixedRowCount ? m_ConstraintCount : Mathf.CeilToInt(count / (float)Mathf.Max(1, Columns(count, false)) - 0.001f);
                return m_Padding.vertical + (m_CellSize.y + m_Spacing.y) * Mathf.Max(1, rows) - m_Spacing.y;
            }
        }

        internal override void Arrange()
        {
            List<RectTransform> children = rectChildren;
            int cols = Mathf.Max(1, Columns(children.Count, false));
            for (int i = 0; i < children.Count; i++)
                Place(children[i], m_Padding.left + (m_CellSize.x + m_Spacing.x) * (i % cols), m_Padding.top + (m_CellSize.y + m_Spacing.y) * (i / cols), m_CellSize);
        }
    }

    // Only PreferredSize changes the size; MinSize is taken as Unconstrained (nothing is drawn, minimum sizes are not kept).
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        [SerializeField] protected FitMode m_HorizontalFit, m_VerticalFit;
        public FitMode horizontalFit { get => m_HorizontalFit; set => m_HorizontalFit = value; }
        public FitMode verticalFit { get => m_VerticalFit; set => m_VerticalFit = value; }

        protected override void OnEnable() { base.OnEnable(); LayoutRebuilder.Register(this); }
        protected override void OnDisable() { LayoutRebuilder.Unregister(this); base.OnDisable(); }

        void Fit(int axis, FitMode mode)
        {
            var rt = (RectTransform)transform;
            if (mode == FitMode.PreferredSize) rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, LayoutRebuilder.PreferredSize(rt, axis));
        }
        public virtual void SetLayoutHorizontal() => Fit(0, m_HorizontalFit);
        public virtual void SetLayoutVertical() => Fit(1, m_VerticalFit);
    }
}
