// Stand-in for the Unity engine: Camera and Light (state only; nothing is drawn). Screen/world conversions are real
// for a perspective or orthographic camera over the stand-in Screen size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }

    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();
        public static Camera main { get { foreach (Camera c in s_Cameras) if (c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera")) return c; return null; } }
        /// <summary>
        /// This stub returns the main camera, while Unity returns the camera that is rendering at
        /// that moment and null outside rendering.
        /// </summary>
        public static Camera current => main;
        public static Camera[] allCameras => s_Cameras.FindAll(c => c.isActiveAndEnabled).ToArray();
        public static int allCamerasCount => allCameras.Length;
        internal override void OnEnableInternal() => s_Cameras.Add(this);
        internal override void OnDisableInternal() => s_Cameras.Remove(this);

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        /// <summary>
        /// Setting pixelRect does nothing in this stub, while Unity changes rect to match it.
        /// </summary>
        public Rect pixelRect { get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); set { } }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        /// <summary>
        /// A fixed 16:9 until it is set, while Unity derives the default aspect from the camera's
        /// pixel size.
        /// </summary>
        public float aspect { get; set; } = 16f / 9f;
        public bool allowHDR { get; set; }
        public bool allowDynamicResolution { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer) { }
        public bool allowMSAA { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public DepthTextureMode depthTextureMode { get; set; }
        public void Render() { }
        /// <summary>
        /// This does nothing in this stub, while Unity goes back to the aspect taken from the
        /// screen size.
        /// </summary>
        public void ResetAspect() { }

        float HalfHeight(float dist) => orthographic ? orthographicSize : dist * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = HalfHeight(l.z), hw = hh * aspect;
            if (hh == 0f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(0.5f + l.x / (2f * hw), 0.5f + l.y / (2f * hh), l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfHeight(v.z), hw = hh * aspect;
            return transform.position + transform.rotation * new Vector3((v.x - 0.5f) * 2f * hw, (v.y - 0.5f) * 2f * hh, v.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
        public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), far = ViewportToWorldPoint(new Vector3(v.x, v.y, farClipPlane));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
    }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit, Forward, DeferredLighting, DeferredShading }
    public struct RenderBuffer { }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public int cullingMask { get; set; } = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
        public static int pixelLightCount { get; set; } = 4;
        public static float shadowDistance { get; set; } = 150f;
        public static int masterTextureLimit { get; set; }
        public static float lodBias { get; set; } = 1f;
        public static int GetQualityLevel() => s_Level;
        /// <summary>
        /// Any index is stored here as it is given, while Unity clamps it to the levels defined in
        /// the project.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => s_Level = index;
        static int s_Level;
        /// <summary>
        /// Fixed names in this stub, while Unity lists the quality levels set in the project.
        /// </summary>
        public static string[] names => new[] { "Low", "Medium", "High" };
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

}
