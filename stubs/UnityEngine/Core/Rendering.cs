// Stand-in for the Unity engine: rendering objects that keep state only (no drawing): textures, sprites, materials,
// shaders, fonts, canvases, cameras, lights, renderers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's rendering classes as plain state. Textures keep their pixels in a managed
    /// array, and materials keep their properties in a dictionary keyed by name, or by "#" plus an
    /// id. Nothing is drawn or sent to a GPU.
    /// </summary>
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, BGRA32 = 14, ETC_RGB4 = 34, ETC2_RGBA8 = 47 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public Vector2 texelSize => new Vector2(width == 0 ? 0 : 1f / width, height == 0 ? 0 : 1f / height);
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { Resize(width, height); this.format = format; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear) : this(width, height, format, mipChain) { }
        /// <summary>
        /// Each read builds a new texture, unlike Unity, which returns one shared built-in texture.
        /// </summary>
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.m_Pixels = Array.ConvertAll(t.m_Pixels, _ => (Color32)Color.white); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); t.m_Pixels = Array.ConvertAll(t.m_Pixels, _ => new Color32(0, 0, 0, 0)); return t; } }
        public bool Resize(int w, int h) { width = w; height = h; m_Pixels = new Color32[Math.Max(0, w * h)]; return true; }
        public bool Resize(int w, int h, TextureFormat f, bool mip) { format = f; return Resize(w, h); }
        /// <summary>
        /// Out-of-range coordinates are always clamped here, whatever wrapMode is set to; Unity
        /// repeats them for a Repeat texture.
        /// </summary>
        public Color GetPixel(int x, int y) => m_Pixels.Length == 0 ? Color.clear : m_Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public Color GetPixelBilinear(float u, float v) => GetPixel((int)(u * width), (int)(v * height));
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = c; }
        public Color[] GetPixels() => Array.ConvertAll(m_Pixels, p => (Color)p);
        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(Color[] colors) { for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i]; }
        public void SetPixels(int x, int y, int w, int h, Color[] colors) { for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]); }
        public Color32[] GetPixels32() => (Color32[])m_Pixels.Clone();
        public void SetPixels32(Color32[] colors) { for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
        /// <summary>
        /// Does nothing in this stub, so the pixels stay as they were; Unity copies them from the
        /// active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
        // Keeps the encoded bytes; decoding is not done (a stand-in with no image codec). PNG size is read from its header.
        internal byte[] m_Encoded;
        public bool LoadImage(byte[] data) => LoadImage(data, false);
        /// <summary>
        /// Any non-empty data gives true here, and data that is not PNG leaves an 8x8 texture;
        /// Unity returns false for data it cannot decode.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length == 0) return false;
            m_Encoded = data;
            if (data.Length > 24 && data[0] == 0x89 && data[1] == (byte)'P')
                Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
            else Resize(8, 8);
            return true;
        }
        public void LoadRawTextureData(byte[] data) { m_Encoded = data; }
        /// <summary>
        /// Gives back the bytes last loaded, or an empty array, so pixels set later never show in
        /// the result; Unity encodes the current pixels.
        /// </summary>
        public byte[] EncodeToPNG() => m_Encoded ?? new byte[0];
        public byte[] EncodeToJPG() => m_Encoded ?? new byte[0];
        public byte[] EncodeToJPG(int quality) => EncodeToJPG();
    }

    public enum RenderTextureFormat { ARGB32, Depth, ARGBHalf, Default = 7 }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public RenderBuffer colorBuffer => default;
        public RenderBuffer depthBuffer => default;
        public static RenderTexture active { get; set; }
        public bool Create() => true;
        public void Release() { }
        public bool IsCreated() => true;
        /// <summary>
        /// Each call makes a new texture and ReleaseTemporary does nothing, unlike Unity, which
        /// reuses textures from a pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depth = 0) => new RenderTexture(width, height, depth);
        public static RenderTexture GetTemporary(int width, int height, int depth, RenderTextureFormat format) => new RenderTexture(width, height, depth, format);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public enum SpriteMeshType { FullRect, Tight }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) => Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) => Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        /// <summary>
        /// Never null here: any name gives a new shader, while Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();
        public static void SetGlobalTexture(string name, Texture value) => s_Globals[name] = value;
        public static void SetGlobalFloat(string name, float value) => s_Globals[name] = value;
        public static void SetGlobalColor(string name, Color value) => s_Globals[name] = value;
        public static int PropertyToID(string name) { lock (s_Ids) { if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1; return id; } }
        public bool isSupported => true;
        public int renderQueue { get; set; } = 2000;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        readonly HashSet<string> m_Keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
            m_Keywords.UnionWith(source.m_Keywords);
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => Get("_MainTex_ST", Vector2.one); set => m_Props["_MainTex_ST"] = value; }
        public string[] shaderKeywords { get { var a = new string[m_Keywords.Count]; m_Keywords.CopyTo(a); return a; } set { m_Keywords.Clear(); if (value != null) m_Keywords.UnionWith(value); } }
        T Get<T>(string n, T d) => m_Props.TryGetValue(n, out object v) && v is T t ? t : d;
        static string Key(int id) => "#" + id;
        /// <summary>
        /// True here for _Color, _MainTex and any name set before, whatever the shader; Unity asks
        /// the shader.
        /// </summary>
        public bool HasProperty(string n) => m_Props.ContainsKey(n) || n == "_Color" || n == "_MainTex";
        public bool HasProperty(int id) => m_Props.ContainsKey(Key(id));
        public void SetColor(string n, Color c) => m_Props[n] = c;
        public void SetColor(int id, Color c) => m_Props[Key(id)] = c;
        public Color GetColor(string n) => Get(n, n == "_Color" ? Color.white : Color.clear);
        public Color GetColor(int id) => Get(Key(id), Color.clear);
        public void SetFloat(string n, float v) => m_Props[n] = v;
        public void SetFloat(int id, float v) => m_Props[Key(id)] = v;
        public float GetFloat(string n) => Get(n, 0f);
        public float GetFloat(int id) => Get(Key(id), 0f);
        public void SetInt(string n, int v) => m_Props[n] = (float)v;
        public int GetInt(string n) => (int)Get(n, 0f);
        public void SetVector(string n, Vector4 v) => m_Props[n] = v;
        public void SetVector(int id, Vector4 v) => m_Props[Key(id)] = v;
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public void SetTexture(string n, Texture t) => m_Props[n] = t;
        public void SetTexture(int id, Texture t) => m_Props[Key(id)] = t;
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public void SetTextureOffset(string n, Vector2 o) => m_Props[n + "_Offset"] = o;
        public Vector2 GetTextureOffset(string n) => Get(n + "_Offset", Vector2.zero);
        public void SetTextureScale(string n, Vector2 s) => m_Props[n + "_Scale"] = s;
        public void EnableKeyword(string k) => m_Keywords.Add(k);
        public void DisableKeyword(string k) => m_Keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => m_Keywords.Contains(k);
        public void CopyPropertiesFromMaterial(Material m) { foreach (var kv in m.m_Props) m_Props[kv.Key] = kv.Value; }
        public void SetPass(int pass) { }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public int fontSize { get; set; }
        public bool dynamic => true;
        public static event Action<Font> textureRebuilt;
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
        public static string[] GetOSInstalledFontNames() => new string[0];
        public bool HasCharacter(char c) => true;
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
        /// <summary>
        /// Always true, with made-up metrics: with size 0 and fontSize 0, s is 14, so 'A' gets
        /// advance and width 7, and a character at 0x2E80 or above gets 14. Unity returns false for
        /// a character not yet in the font texture.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
        {
            int s = size > 0 ? size : Math.Max(fontSize, 14);
            info = new CharacterInfo { index = ch, size = s, advance = ch < 0x2E80 ? s / 2 : s, glyphWidth = ch < 0x2E80 ? s / 2 : s, glyphHeight = s };
            return true;
        }
    }
    public struct CharacterInfo
    {
        public int index, size, advance, glyphWidth, glyphHeight, minX, maxX, minY, maxY, bearing;
        public FontStyle style;
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public bool isRootCanvas { get { for (Transform t = transform.parent; t != null; t = t.parent) if (t.GetComponent<Canvas>() != null) return false; return true; } }
        public Canvas rootCanvas { get { Canvas r = this; for (Transform t = transform.parent; t != null; t = t.parent) { Canvas c = t.GetComponent<Canvas>(); if (c != null) r = c; } return r; } }
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);
        public static event Action willRenderCanvases;
        public static void ForceUpdateCanvases() => willRenderCanvases?.Invoke();
    }
    [Flags] public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Bounds bounds { get; set; }
        public int vertexCount => vertices.Length;
        /// <summary>
        /// Keeps normals and colors32, unlike Unity, which clears all vertex data.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Does nothing here; Unity computes normals from the triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
        public void SetVertices(List<Vector3> v) => vertices = v.ToArray();
        public void SetTriangles(int[] t, int submesh) => triangles = t;
        public void SetTriangles(List<int> t, int submesh) => triangles = t.ToArray();
        public void SetUVs(int channel, List<Vector2> u) { if (channel == 0) uv = u.ToArray(); }
        public void SetColors(List<Color32> c) => colors32 = c.ToArray();
    }
}
