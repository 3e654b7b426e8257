// Stand-in for the Unity engine's UI: UIBehaviour, the graphics (Graphic, Text, Image, RawImage, Mask), mesh effects and
// the per-frame canvas update. Nothing is drawn; meshes are built (one quad per character for Text) so mesh effects run.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}

namespace UnityEngine.UI
{
    // Runs the layout, then rebuilds dirty graphics, at the end of each frame and on Canvas.ForceUpdateCanvases().
    internal static class CanvasUpdate
    {
        static readonly HashSet<Graphic> s_Dirty = new HashSet<Graphic>();
        static CanvasUpdate() { EngineLoop.FrameEnd += Run; Canvas.willRenderCanvases += Run; }
        internal static void MarkDirty(Graphic g) { lock (s_Dirty) s_Dirty.Add(g); }
        internal static void Run()
        {
            LayoutRebuilder.UpdateAll();
            Graphic[] dirty;
            lock (s_Dirty) { dirty = new Graphic[s_Dirty.Count]; s_Dirty.CopyTo(dirty); s_Dirty.Clear(); }
            foreach (Graphic g in dirty) if (g && g.IsActive()) g.Rebuild();
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultMaterial;
        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public static Material defaultGraphicMaterial => s_DefaultMaterial ?? (s_DefaultMaterial = new Material(Shader.Find("UI/Default")));
        public virtual Material material { get => m_Material ?? defaultGraphicMaterial; set { m_Material = value; SetAllDirty(); } }
        public virtual Color color { get => m_Color; set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        /// <summary>
        /// Unity's SetAllDirty also marks the layout and the material dirty; here only the mesh is
        /// queued, and layout is left to the pass that LayoutRebuilder runs at each frame end.
        /// </summary>
        public virtual void SetAllDirty() => SetVerticesDirty();
        public virtual void SetVerticesDirty() => CanvasUpdate.MarkDirty(this);

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }

        internal void Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (BaseMeshEffect e in GetComponents<BaseMeshEffect>()) e.ModifyMesh(vh);
        }

        // The plain rectangle in the local space of the RectTransform.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddQuad(new Vector3(r.xMin, r.yMax), new Vector3(r.xMax, r.yMin), color);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get => m_Sprite; set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public float fillAmount { get => m_FillAmount; set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        /// <summary>
        /// Unity divides the sprite's pixel size by the image's pixelsPerUnit, which is the
        /// sprite's pixels per unit over the canvas reference pixels per unit. This stub sets the
        /// size to the sprite's pixel size as is, which matches Unity only when those two values
        /// are equal. Unity also marks the graphic dirty, which this stub does not.
        /// </summary>
        public void SetNativeSize()
        {
            if (m_Sprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = m_Sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get => m_Texture; set { m_Texture = value; SetVerticesDirty(); } }
        public Rect uvRect { get => m_UVRect; set { m_UVRect = value; SetVerticesDirty(); } }
    }

    /// <summary>
    /// The body is empty here. Unity's Mask clips its children's drawing and raycasts to its own
    /// graphic; this one does neither, so RaycastAll still hits children that lie outside it.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour { }

    public interface ILayoutElement
    {
        float preferredWidth { get; }
        float preferredHeight { get; }
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] bool m_RichText = true;
        TextGenerator m_LayoutGenerator;

        public virtual string text
        {
            get => m_Text;
            set
            {
                if (string.IsNullOrEmpty(value)) { if (string.IsNullOrEmpty(m_Text)) return; m_Text = ""; SetVerticesDirty(); }
                else if (m_Text != value) { m_Text = value; SetVerticesDirty(); }
            }
        }
        public Font font { get => m_Font; set { m_Font = value; SetAllDirty(); } }
        public int fontSize { get => m_FontSize; set { m_FontSize = value; SetVerticesDirty(); } }
        public TextAnchor alignment { get => m_Alignment; set { m_Alignment = value; SetVerticesDirty(); } }
        public bool supportRichText { get => m_RichText; set { m_RichText = value; SetVerticesDirty(); } }
        public float pixelsPerUnit { get { Canvas c = canvas; return c != null ? c.scaleFactor : 1f; } }

        public virtual float preferredWidth => TextGenerator.Measure(m_Text, m_FontSize, m_RichText, 0f).x;
        public virtual float preferredHeight => TextGenerator.Measure(m_Text, m_FontSize, m_RichText, rectTransform.rect.width).y;
        public TextGenerator cachedTextGeneratorForLayout => m_LayoutGenerator ?? (m_LayoutGenerator = new TextGenerator());
        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
            => new TextGenerationSettings { font = m_Font, fontSize = m_FontSize, richText = m_RichText, scaleFactor = pixelsPerUnit, generationExtents = extents };

        // One quad per character of the text (markup included, zero wide), laid out from the top left, wrapping at the rect width.
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect r = rectTransform.rect;
            // Alignment, font and pixelsPerUnit are never read here: every line starts at the left
            // edge, working down from the top. Unity's Text places its lines by alignment and by
            // the font's real glyph metrics.
            float x = r.xMin, top = r.yMax, line = TextGenerator.LineHeight(m_FontSize);
            bool inTag = false;
            foreach (char ch in m_Text ?? "")
            {
                float w = TextGenerator.Advance(ch, m_FontSize, m_RichText, ref inTag);
                if (ch == '\n' || (r.width > 0 && x + w > r.xMax && x > r.xMin)) { x = r.xMin; top -= line; }
                vh.AddQuad(new Vector3(x, top), new Vector3(x + w, top - (w > 0 ? line : 0)), color);
                x += w;
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public Graphic graphic => GetComponent<Graphic>();
        protected override void OnEnable() { base.OnEnable(); graphic?.SetVerticesDirty(); }
        protected override void OnDisable() { base.OnDisable(); graphic?.SetVerticesDirty(); }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    // The outline's extra copies of the glyphs are drawing only and are not added.
    public class Outline : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        public Color effectColor { get => m_EffectColor; set { m_EffectColor = value; graphic?.SetVerticesDirty(); } }
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public static UIVertex simpleVert = new UIVertex { color = new Color32(255, 255, 255, 255) };
    }

    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount => m_Verts.Count;
        public int currentIndexCount => m_Indices.Count;
        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void AddVert(UIVertex v) => m_Verts.Add(v);
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = m_Verts[i];
        public void SetUIVertex(UIVertex vertex, int i) => m_Verts[i] = vertex;
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); foreach (int i in m_Indices) stream.Add(m_Verts[i]); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { foreach (UIVertex v in verts) { m_Indices.Add(m_Verts.Count); m_Verts.Add(v); } }

        // Corners top-left, top-right, bottom-right, bottom-left; triangles 0-1-2 and 2-3-0.
        internal void AddQuad(Vector3 topLeft, Vector3 bottomRight, Color32 c)
        {
            int n = m_Verts.Count;
            foreach (Vector3 p in new[] { topLeft, new Vector3(bottomRight.x, topLeft.y), bottomRight, new Vector3(topLeft.x, bottomRight.y) })
                m_Verts.Add(new UIVertex { position = p, color = c });
            AddTriangle(n, n + 1, n + 2);
            AddTriangle(n + 2, n + 3, n);
        }
    }
}

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public Font font;
        public int fontSize;
        public bool richText;
        public float scaleFactor;
        public Vector2 generationExtents;
    }

    // Text measuring by estimate: a CJK character is fontSize wide, any other half of it; a line is 1.2 fontSize high.
    public class TextGenerator
    {
        public float GetPreferredWidth(string str, TextGenerationSettings settings) => Measure(str, settings.fontSize, settings.richText, 0f).x * settings.scaleFactor;
        public float GetPreferredHeight(string str, TextGenerationSettings settings) => Measure(str, settings.fontSize, settings.richText, settings.generationExtents.x).y * settings.scaleFactor;

        internal static float LineHeight(int fontSize) => fontSize * 1.2f;
        internal static float Advance(char ch, int fontSize, bool rich, ref bool inTag)
        {
            if (rich && ch == '<') inTag = true;
            bool hidden = inTag || ch == '\n';
            if (rich && ch == '>') inTag = false;
            return hidden ? 0f : ch >= 0x2E80 ? fontSize : fontSize * 0.5f;
        }
        // Width of the longest line and height of all lines; wrapWidth > 0 wraps lines at that width.
        internal static Vector2 Measure(string s, int fontSize, bool rich, float wrapWidth)
        {
            if (string.IsNullOrEmpty(s)) return Vector2.zero;
            float x = 0, max = 0;
            int lines = 1;
            bool inTag = false;
            foreach (char ch in s)
            {
                float w = Advance(ch, fontSize, rich, ref inTag);
                if (ch == '\n' || (wrapWidth > 0 && x + w > wrapWidth && x > 0)) { lines++; x = 0; }
                x += w;
                max = Math.Max(max, x);
            }
            return new Vector2(max, lines * LineHeight(fontSize));
        }
    }
}
