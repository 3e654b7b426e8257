// Stand-in for the Unity engine: renderer components, particle systems and text meshes. They keep their state only;
// nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public enum StencilOp { Keep, Zero, Replace, IncrementSaturate, DecrementSaturate, Invert, IncrementWrap, DecrementWrap }
    public enum ColorWriteMask { Alpha = 1, Blue = 2, Green = 4, Red = 8, All = 15 }
}

namespace UnityEngine.U2D
{
    // A sprite atlas holds sprites by name; a sprite it does not hold is a blank one named as asked.
    public class SpriteAtlas : Object
    {
        internal readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();
        public int spriteCount => m_Sprites.Count;
        public bool isVariant => false;
        public string tag => name;
        public Sprite GetSprite(string name)
        {
            if (name == null) return null;
            // An unknown name gets a blank sprite that is kept in the atlas, where Unity returns
            // null.
            if (!m_Sprites.TryGetValue(name, out Sprite s)) m_Sprites[name] = s = Assets.BlankSprite(name);
            return s;
        }
        public int GetSprites(Sprite[] sprites) { int i = 0; foreach (Sprite s in m_Sprites.Values) { if (i >= sprites.Length) break; sprites[i++] = s; } return i; }
        public bool CanBindTo(Sprite sprite) => sprite != null && m_Sprites.ContainsValue(sprite);
    }
    public static class SpriteAtlasManager
    {
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;
        public static event Action<SpriteAtlas> atlasRegistered;
    }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Instanced;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Unity sets isVisible only when some camera sees the renderer; this stub counts any
        /// enabled renderer on an active object as visible.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int lightmapIndex { get; set; } = -1;
        /// <summary>
        /// The box is centred on the transform with lossyScale as its size, not fitted to any mesh
        /// or sprite as Unity's bounds are.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public Material[] sharedMaterials { get => (Material[])m_Materials.Clone(); set { m_Materials = value ?? new Material[0]; m_Instanced = false; } }
        public Material sharedMaterial { get => m_Materials.Length > 0 ? m_Materials[0] : null; set => sharedMaterials = value == null ? new Material[0] : new[] { value }; }
        // Reading materials gives this renderer its own copies, as the engine does.
        public Material[] materials
        {
            get
            {
                if (!m_Instanced) { m_Materials = Array.ConvertAll(m_Materials, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }); m_Instanced = true; }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value ?? new Material[0]; m_Instanced = true; }
        }
        public Material material
        {
            get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; m_Instanced = true; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        [SerializeField] Transform m_RootBone;
        public Transform rootBone { get => m_RootBone; set => m_RootBone = value; }
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }
        /// <summary>
        /// Only the shared mesh's vertices and triangles are copied, so the result is the bind pose
        /// and not the skinned pose that Unity bakes.
        /// </summary>
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) { mesh.vertices = sharedMesh.vertices; mesh.triangles = sharedMesh.triangles; } }
    }
    public enum SpriteDrawMode { Simple, Sliced, Tiled }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
        public SpriteDrawMode drawMode { get; set; }
    }
    public enum LineAlignment { View, Local, TransformZ = 1 }
    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public int positionCount { get => m_Positions.Length; set => Array.Resize(ref m_Positions, Math.Max(0, value)); }
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public AnimationCurve widthCurve { get; set; } = new AnimationCurve();
        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public Vector3 GetPosition(int index) => m_Positions[index];
        public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])positions.Clone(); }
        public int GetPositions(Vector3[] positions) { int n = Math.Min(positions.Length, m_Positions.Length); Array.Copy(m_Positions, positions, n); return n; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetVertexCount(int count) => positionCount = count;
    }
    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        /// <summary>
        /// No trail is kept, so there is nothing to clear.
        /// </summary>
        public void Clear() { }
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public struct ParticleSystemMinMaxCurve
    {
        public ParticleSystemCurveMode mode { get; set; }
        public float constant { get; set; }
        public float constantMin { get; set; }
        public float constantMax { get; set; }
        public float curveMultiplier { get; set; }
        public AnimationCurve curve { get; set; }
        public ParticleSystemMinMaxCurve(float constant) : this() { this.constant = constant; constantMax = constant; }
        public ParticleSystemMinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; }
        public float Evaluate(float time) => mode == ParticleSystemCurveMode.Constant ? constant : mode == ParticleSystemCurveMode.TwoConstants ? constantMax : (curve?.Evaluate(time) ?? 0f) * curveMultiplier;
        public static implicit operator ParticleSystemMinMaxCurve(float constant) => new ParticleSystemMinMaxCurve(constant);
    }
    public struct ParticleSystemMinMaxGradient
    {
        public Color color { get; set; }
        public Color colorMin { get; set; }
        public Color colorMax { get; set; }
        public ParticleSystemMinMaxGradient(Color color) : this() { this.color = color; colorMax = color; }
        public static implicit operator ParticleSystemMinMaxGradient(Color color) => new ParticleSystemMinMaxGradient(color);
    }

    // Plays for its duration (looping if set); no particles are simulated.
    public sealed class ParticleSystem : Component
    {
        internal sealed class State
        {
            public float duration = 5f, simulationSpeed = 1f, startDelay, gravityModifier;
            public bool loop = true, playOnAwake = true, emissionEnabled = true;
            public ParticleSystemMinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation = 0f, rateOverTime = 10f;
            public ParticleSystemMinMaxGradient startColor = Color.white;
            public ParticleSystemSimulationSpace simulationSpace;
            public ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
            public int maxParticles = 1000;
        }
        internal readonly State m_State = new State();
        bool m_Playing, m_Paused, m_Started;
        float m_Time;

        public struct MainModule
        {
            readonly State s;
            internal MainModule(State s) { this.s = s; }
            public float duration { get => s.duration; set => s.duration = value; }
            public bool loop { get => s.loop; set => s.loop = value; }
            public bool playOnAwake { get => s.playOnAwake; set => s.playOnAwake = value; }
            public float simulationSpeed { get => s.simulationSpeed; set => s.simulationSpeed = value; }
            public ParticleSystemMinMaxCurve startDelay { get => s.startDelay; set => s.startDelay = value.constant; }
            public ParticleSystemMinMaxCurve startLifetime { get => s.startLifetime; set => s.startLifetime = value; }
            public float startLifetimeMultiplier { get => s.startLifetime.constant; set => s.startLifetime = value; }
            public ParticleSystemMinMaxCurve startSpeed { get => s.startSpeed; set => s.startSpeed = value; }
            public ParticleSystemMinMaxCurve startSize { get => s.startSize; set => s.startSize = value; }
            public float startSizeMultiplier { get => s.startSize.constant; set => s.startSize = value; }
            public ParticleSystemMinMaxCurve startRotation { get => s.startRotation; set => s.startRotation = value; }
            public ParticleSystemMinMaxGradient startColor { get => s.startColor; set => s.startColor = value; }
            public ParticleSystemMinMaxCurve gravityModifier { get => s.gravityModifier; set => s.gravityModifier = value.constant; }
            public ParticleSystemSimulationSpace simulationSpace { get => s.simulationSpace; set => s.simulationSpace = value; }
            public ParticleSystemScalingMode scalingMode { get => s.scalingMode; set => s.scalingMode = value; }
            public int maxParticles { get => s.maxParticles; set => s.maxParticles = value; }
        }
        public struct EmissionModule
        {
            readonly State s;
            internal EmissionModule(State s) { this.s = s; }
            public bool enabled { get => s.emissionEnabled; set => s.emissionEnabled = value; }
            public ParticleSystemMinMaxCurve rateOverTime { get => s.rateOverTime; set => s.rateOverTime = value; }
            public float rateOverTimeMultiplier { get => s.rateOverTime.constant; set => s.rateOverTime = value; }
        }
        public MainModule main => new MainModule(m_State);
        public EmissionModule emission => new EmissionModule(m_State);
        public float duration => m_State.duration;
        public bool loop { get => m_State.loop; set => m_State.loop = value; }
        public bool playOnAwake { get => m_State.playOnAwake; set => m_State.playOnAwake = value; }
        public float startLifetime { get => m_State.startLifetime.constant; set => m_State.startLifetime = value; }
        public bool enableEmission { get => m_State.emissionEnabled; set => m_State.emissionEnabled = value; }
        public float emissionRate { get => m_State.rateOverTime.constant; set => m_State.rateOverTime = value; }
        public float startSpeed { get => m_State.startSpeed.constant; set => m_State.startSpeed = value; }
        public float startSize { get => m_State.startSize.constant; set => m_State.startSize = value; }
        public Color startColor { get => m_State.startColor.color; set => m_State.startColor = value; }
        public float startDelay { get => m_State.startDelay; set => m_State.startDelay = value; }
        public float playbackSpeed { get => m_State.simulationSpeed; set => m_State.simulationSpeed = value; }
        public int maxParticles { get => m_State.maxParticles; set => m_State.maxParticles = value; }
        public float time { get => m_Time; set => m_Time = value; }
        public bool isPlaying => m_Playing && !m_Paused;
        public bool isPaused => m_Paused;
        public bool isStopped => !m_Playing;
        public bool isEmitting => isPlaying && m_State.emissionEnabled;
        public int particleCount => 0;

        internal void Tick()
        {
            if (!m_Started) { m_Started = true; if (m_State.playOnAwake && !m_Playing) m_Playing = true; }
            if (!m_Playing || m_Paused) return;
            m_Time += Time.deltaTime * m_State.simulationSpeed;
            if (m_Time >= m_State.duration + m_State.startDelay) { if (m_State.loop) m_Time -= m_State.duration; else { m_Playing = false; m_Time = 0f; } }
        }
        IEnumerable<ParticleSystem> Tree(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_Started = true; p.m_Paused = false; if (!p.m_Playing) { p.m_Playing = true; p.m_Time = 0f; } ParticleDriver.Track(p); } }
        public void Stop() => Stop(true);
        /// <summary>
        /// stopBehavior is ignored in this stub, which stops at once, so IsAlive is false straight
        /// after Stop; in Unity, StopEmitting keeps the system alive until its particles die.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_Started = true; p.m_Playing = false; p.m_Paused = false; p.m_Time = 0f; } }
        public void Pause(bool withChildren = true) { foreach (ParticleSystem p in Tree(withChildren)) if (p.m_Playing) p.m_Paused = true; }
        public void Clear(bool withChildren = true) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true, bool fixedTimeStep = true) { foreach (ParticleSystem p in Tree(withChildren)) { p.m_Started = true; p.m_Time = restart ? t : p.m_Time + t; p.m_Playing = true; p.m_Paused = true; } }
        public void Emit(int count) { }
        public bool IsAlive(bool withChildren = true) { foreach (ParticleSystem p in Tree(withChildren)) if (p.m_Playing) return true; return false; }
    }
    internal static class ParticleDriver
    {
        static readonly HashSet<ParticleSystem> s_Systems = new HashSet<ParticleSystem>();
        static bool s_Hooked;
        internal static void Track(ParticleSystem p)
        {
            s_Systems.Add(p);
            if (s_Hooked) return;
            s_Hooked = true;
            EngineLoop.FrameEnd += () =>
            {
                foreach (ParticleSystem ps in new List<ParticleSystem>(s_Systems))
                    if (!ps) s_Systems.Remove(ps); else if (ps.gameObject.activeInHierarchy) ps.Tick();
            };
        }
    }
    public enum TextAlignment { Left, Center, Right }
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public float characterSize { get; set; } = 1f;
        public float lineSpacing { get; set; } = 1f;
        public float offsetZ { get; set; }
        public TextAnchor anchor { get; set; }
        public TextAlignment alignment { get; set; }
        public float tabSize { get; set; } = 4f;
        public bool richText { get; set; } = true;
        public Color color { get; set; } = Color.white;
    }

    public static class Graphics
    {
        /// <summary>
        /// The Blit overloads copy nothing in this stub, where Unity draws source into dest,
        /// through the material when one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
        public static void Blit(Texture source, Material mat, int pass = -1) { }
    }
}
