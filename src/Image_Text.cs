/*
 * Renders Text with clickable link spans and inline sprite images. Whenever vertices are marked
 * dirty, the raw text is rewritten into _OutputText: link tags become color tags, and each link's
 * vertex range is recorded. Quad tags in that output are then matched, in order, to pooled child
 * Images. During mesh generation the output text is swapped in for a moment, each image is placed
 * at its quad's vertices, and link hit boxes are rebuilt from vertex positions for OnPointerClick
 * to test.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Image_Text : Text, IPointerClickHandler
{
    public static readonly string no_breaking_space = "\u00A0";

    public Vector2 RealSizeDelta;

    protected static readonly StringBuilder _LinkTextBuilder = new StringBuilder();
    /// <summary>
    /// Group 1 is the link value, group 2 the color and group 3 the shown text. Singleline lets a
    /// link span newlines.
    /// </summary>
    public static readonly Regex _LinkTextTagRegex = new Regex(@"<link value=([^>\n\s]+) color=([^>\n\s]+)>(.*?)(</link>)", RegexOptions.Singleline);

    public string _OutputText;
    public Sprite[] _Sprites;
    public bool notCalcPosition = false;
    /// <summary>
    /// Matches the tags that ImageTextControl writes. The groups are the sprite name, the size and
    /// the width ratio.
    /// </summary>
    private static readonly Regex _SpriteTagRegex = new Regex(@"<quad name=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />", RegexOptions.Singleline);
    [Serializable]
    public class HrefClickEvent : UnityEvent<string> { }

    /// <summary>
    /// startIndex and endIndex are vertex indices in the generated mesh, counted four per
    /// character. boxes holds one rect for each line the link covers.
    /// </summary>
    class LinkTextInfo
    {
        public int startIndex;
        public int endIndex;
        public string name;
        public readonly List<Rect> boxes = new List<Rect>();
    }

    readonly List<LinkTextInfo> _LinkTextInfos = new List<LinkTextInfo>();

    [SerializeField]
    private HrefClickEvent m_OnHrefClick = new HrefClickEvent();

    /// <summary>
    /// These two lists are parallel: the i-th quad match uses _ImagesPool[i], and its last vertex
    /// index is _ImagesVertexIndex[i].
    /// </summary>
    List<Image> _ImagesPool = new List<Image>();
    List<int> _ImagesVertexIndex = new List<int>();

    public HrefClickEvent onHrefClick
    {
        get { return m_OnHrefClick; }
        set { m_OnHrefClick = value; }
    }

    public List<int> GetImageVertexIndex()
    {
        return _ImagesVertexIndex;
    }

    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();
        // Rebuilding here keeps _OutputText and the images current before OnPopulateMesh reads
        // them.
        UpdateQuadImage();
    }

    protected void UpdateQuadImage()
    {
        _OutputText = GetOutputText();
        _ImagesVertexIndex.Clear();
        var matches = _SpriteTagRegex.Matches(_OutputText);
        foreach (Match match in matches)
        {
            int index = match.Index;
            // Assumes four vertices per character of _OutputText. A tag starting at character 5
            // owns vertices 20 to 23, and 23 is stored as its last vertex.
            int endIndex = index * 4 + 3;
            _ImagesVertexIndex.Add(endIndex);
            string value = match.Groups[1].Value;
            // The size is a percentage of fontSize and the width ratio a percentage of 1. So
            // "150%" gives 1.5 and "24" gives 24.
            float size = ParseTagValue(match.Groups[2].Value, fontSize);
            float scale = ParseTagValue(match.Groups[3].Value, 1f);
            SetImage(value, size, scale);
        }

        // Pooled images beyond this pass's match count are disabled rather than destroyed, so
        // later passes can reuse them.
        for (int i = _ImagesVertexIndex.Count; i < _ImagesPool.Count; i++)
        {
            if (_ImagesPool[i])
                _ImagesPool[i].enabled = false;
        }
    }

    // A value ending in a percent sign is taken as that percentage of the given whole.
    private static float ParseTagValue(string value, float whole)
    {
        // With "50%" and a whole of 28 this returns 14. Without the sign the number is used as is,
        // parsed with the invariant culture so "1.5" reads the same in every locale.
        if (value.EndsWith("%"))
            return float.Parse(value.Substring(0, value.Length - 1), System.Globalization.CultureInfo.InvariantCulture) * whole / 100f;
        return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    private void SetImage(string spriteName, float size, float scale)
    {
        // Destroyed images are dropped first. The pool is refilled from existing child Images only
        // when it is empty.
        _ImagesPool.RemoveAll(image => image == null);
        if (_ImagesPool.Count == 0)
        {
            GetComponentsInChildren<Image>(_ImagesPool);
        }
        // This runs right after one index was added, so at most one new child is needed per call.
        // The image used is at Count - 1, matching the match's position.
        if (_ImagesVertexIndex.Count > _ImagesPool.Count)
        {
            GameObject go = new GameObject(spriteName);
            go.layer = gameObject.layer;
            AddChild(go, transform);
            go.AddComponent<Image>();
            _ImagesPool.Add(go.GetComponent<Image>());
        }
        var img = _ImagesPool[_ImagesVertexIndex.Count - 1];
        img.name = spriteName;
        // The sprite is looked up only when the name differs. GetSprite returns null when no
        // sprite has that name.
        if (img.sprite == null || img.sprite.name != spriteName)
        {
            img.sprite = GetSprite(spriteName);
        }
        // The width is size times the ratio and the height is size. Size 24 with ratio 2 gives 48
        // by 24.
        img.rectTransform.sizeDelta = new Vector2(size * scale, size);
        // The horizontal anchors are copied from this text's rect, and the image's own vertical
        // anchors are kept.
        img.rectTransform.anchorMin = new Vector2(this.rectTransform.anchorMin.x, img.rectTransform.anchorMin.y);
        img.rectTransform.anchorMax = new Vector2(this.rectTransform.anchorMax.x, img.rectTransform.anchorMax.y);
        img.enabled = true;
    }

    Sprite GetSprite(string spriteName)
    {
        foreach (var sprite in _Sprites)
        {
            if (sprite == null)
            {
                continue;
            }
            if (sprite.name == spriteName)
            {
                return sprite;
            }
        }
        return null;
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // Base generates the mesh and preferred sizes from _OutputText. m_Text is restored
        // afterwards, so text still returns the string with its link tags.
        var text = m_Text;
        m_Text = _OutputText;
        RealSizeDelta = new Vector2(preferredWidth, preferredHeight);
        base.OnPopulateMesh(vh);
        m_Text = text;


        UIVertex uiVertex = new UIVertex();
        for (int i = 0; i < _ImagesVertexIndex.Count; i++)
        {
            int endIndex = _ImagesVertexIndex[i];
            RectTransform rt = _ImagesPool[i].rectTransform;
            Vector2 size = rt.sizeDelta;
            // A quad whose vertex lies beyond the mesh is skipped, and its image keeps its last
            // position.
            if (endIndex < vh.currentVertCount)
            {
                vh.PopulateUIVertex(ref uiVertex, endIndex);
                // The image is centred half its size right of and above the quad's last vertex,
                // then shifted down by 5.5 units.
                rt.anchoredPosition = new Vector2(uiVertex.position.x + size.x / 2, uiVertex.position.y + size.y / 2 - 5.5f);
                vh.PopulateUIVertex(ref uiVertex, endIndex - 3);
                var pos = uiVertex.position;
                // Vertices endIndex, endIndex-1 and endIndex-2 are moved onto the position of
                // endIndex-3. This collapses the placeholder glyph to a point, so only the Image
                // shows.
                for (int j = endIndex, m = endIndex - 3; j > m; j--)
                {
                    vh.PopulateUIVertex(ref uiVertex, endIndex);
                    uiVertex.position = pos;
                    vh.SetUIVertex(uiVertex, j);
                }
            }
        }

        SetRectBox(vh);
    }

    /// <summary>
    /// Walks each link's vertices. When a vertex lies left of the current box's minimum x, the text
    /// has wrapped: the box is closed and a new one starts at that vertex.
    /// </summary>
    private void SetRectBox(VertexHelper vh)
    {
        UIVertex vertex = new UIVertex();
        foreach (var _LinkTextInfo in _LinkTextInfos)
        {
            _LinkTextInfo.boxes.Clear();
            // A link starting beyond the mesh gets no boxes, so clicks never match it.
            if (_LinkTextInfo.startIndex >= vh.currentVertCount)
            {
                continue;
            }

            vh.PopulateUIVertex(ref vertex, _LinkTextInfo.startIndex);
            var pos = vertex.position;
            var bounds = new Bounds(pos, Vector3.zero);
            for (int i = _LinkTextInfo.startIndex, m = _LinkTextInfo.endIndex; i < m; i++)
            {
                if (i >= vh.currentVertCount)
                {
                    break;
                }

                vh.PopulateUIVertex(ref vertex, i);
                pos = vertex.position;
                if (pos.x < bounds.min.x)
                {
                    _LinkTextInfo.boxes.Add(new Rect((Vector2)bounds.min, (Vector2)bounds.size));
                    bounds = new Bounds(pos, Vector3.zero);
                }
                else
                {
                    bounds.Encapsulate(pos);
                }
            }
            // The last box is stretched 10 units upward.
            _LinkTextInfo.boxes.Add(new Rect((Vector2)bounds.min, (Vector2)bounds.size + Vector2.up * 10));
        }
    }

    /// <summary>
    /// Computed on each call, unlike RealSizeDelta, which is captured during mesh generation while
    /// the output text is in place.
    /// </summary>
    public Vector2 GetRealSize()
    {
        return new Vector2(preferredWidth, preferredHeight);
    }

    private void AddChild(GameObject go, Transform parent)
    {
        //添加节点
        go.transform.SetParent(parent);

        //缩放还原
        go.transform.localScale = Vector3.one;
        //旋转还原
        go.transform.localRotation = Quaternion.identity;
        //坐标还原
        go.transform.localPosition = Vector3.zero;
        //UI类坐标还原
        RectTransform rect = go.GetComponent<RectTransform>();
        if (rect != null)
        {
            rect.anchoredPosition3D = Vector3.zero;
            rect.sizeDelta = Vector2.zero;
        }
    }

    private string GetOutputText()
    {
        // The builder is static and shared by every instance, so only one rewrite may run at a
        // time.
        _LinkTextBuilder.Clear();
        _LinkTextInfos.Clear();

        int textStringIndex = 0;
        foreach (Match match in _LinkTextTagRegex.Matches(text))
        {
            _LinkTextBuilder.Append(text.Substring(textStringIndex, match.Index - textStringIndex));
            _LinkTextBuilder.Append($"<color={match.Groups[2]}>");
            var name = match.Groups[1];
            // After the color tag, if the builder holds 10 characters and the link text is "abc",
            // startIndex is 40 and endIndex is (10+3-1)*4+3 = 51.
            var _LinkTextInfo = new LinkTextInfo()
            {
                startIndex = _LinkTextBuilder.Length * 4,
                endIndex = (_LinkTextBuilder.Length + match.Groups[3].Length - 1) * 4 + 3,
                name = name.Value
            };
            _LinkTextInfos.Add(_LinkTextInfo);
            _LinkTextBuilder.Append(match.Groups[3].Value);
            _LinkTextBuilder.Append("</color>");
            textStringIndex = match.Index + match.Length;
        }
        // This appends the tail after the last match. With no matches the output equals the input.
        _LinkTextBuilder.Append(text.Substring(textStringIndex, text.Length - textStringIndex));
        return _LinkTextBuilder.ToString();
    }

    /// <summary>
    /// Same rewrite for a given string. It also replaces this component's _LinkTextInfos, which
    /// click testing reads.
    /// </summary>
    public string GetOutputText(string text)
    {
        _LinkTextBuilder.Clear();
        _LinkTextInfos.Clear();

        int textStringIndex = 0;
        foreach (Match match in _LinkTextTagRegex.Matches(text))
        {
            _LinkTextBuilder.Append(text.Substring(textStringIndex, match.Index - textStringIndex));
            _LinkTextBuilder.Append($"<color={match.Groups[2]}>");
            var name = match.Groups[1];
            var _LinkTextInfo = new LinkTextInfo()
            {
                startIndex = _LinkTextBuilder.Length * 4,
                endIndex = (_LinkTextBuilder.Length + match.Groups[3].Length - 1) * 4 + 3,
                name = name.Value
            };
            _LinkTextInfos.Add(_LinkTextInfo);
            _LinkTextBuilder.Append(match.Groups[3].Value);
            _LinkTextBuilder.Append("</color>");
            textStringIndex = match.Index + match.Length;
        }
        _LinkTextBuilder.Append(text.Substring(textStringIndex, text.Length - textStringIndex));
        return _LinkTextBuilder.ToString();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out Vector2 lp);
        // The first box containing the local point decides the link, and its value is passed on.
        foreach (var _LinkTextInfo in _LinkTextInfos)
        {
            List<Rect> boxes = _LinkTextInfo.boxes;
            for (int i = 0; i < boxes.Count; ++i)
            {
                if (boxes[i].Contains(lp))
                {
                    m_OnHrefClick.Invoke(_LinkTextInfo.name);
                    return;
                }
            }
        }
        // A click outside every link sends the literal "Null". LinkTextEvent checks for this
        // string.
        m_OnHrefClick.Invoke("Null");
    }

    public void SetRectTransform()
    {
        // Applies the size captured during the last mesh generation.
        rectTransform.sizeDelta = RealSizeDelta;
    }
}
