// Stand-in for the Unity engine: colliders, rigidbodies, character controller and physics queries. There is no physics
// simulation here: bodies keep their state and CharacterController.Move moves the transform. A collider is its axis-aligned
// bounds: after each fixed step a trigger and a collider on a moving body (a Rigidbody or a CharacterController) whose
// bounds overlap get OnTriggerEnter, OnTriggerStay while they overlap and OnTriggerExit when they part; Physics.Raycast
// and RaycastAll hit the bounds of the colliders in the layer mask. The other queries hit nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public struct LayerMask
    {
        static readonly string[] s_Names = new string[32];
        static LayerMask() { s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI"; }
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask m) => m.m_Mask;
        public static implicit operator LayerMask(int i) => new LayerMask { m_Mask = i };
        // Layer names the engine does not know are given the next free user layer (8..31), so each name keeps one number.
        public static int NameToLayer(string layerName)
        {
            lock (s_Names)
            {
                int free = -1;
                for (int i = 0; i < 32; i++) { if (s_Names[i] == layerName) return i; if (free < 0 && i >= 8 && s_Names[i] == null) free = i; }
                // Unity returns -1 for any name not set up as a layer in the project, so only this
                // stub hands out new numbers.
                if (free < 0 || string.IsNullOrEmpty(layerName)) return -1;
                s_Names[free] = layerName;
                return free;
            }
        }
        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? s_Names[layer] ?? "" : "";
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Vector2 textureCoord => Vector2.zero;
        public int triangleIndex => -1;
    }


    public class Collider : Component
    {
        public Collider() { Physics.s_Colliders.Add(this); }
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        // The world box around the local box (center, size) as the transform places, turns and scales it.
        public Bounds bounds
        {
            get
            {
                Vector3 c = LocalCenter, e = LocalSize * 0.5f;
                var b = new Bounds(transform.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }
        internal virtual Vector3 LocalSize => Vector3.one;
        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal bool Live => !m_Destroyed && enabled && gameObject.activeInHierarchy;
        public Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);
        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
        /// <summary>
        /// Always misses in this stub, where Unity casts the ray against this one collider.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default; return false; }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalSize => size;
        internal override Vector3 LocalCenter => center;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalSize => Vector3.one * radius * 2f;
        internal override Vector3 LocalCenter => center;
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Vector3 LocalSize => new Vector3(radius * 2f, height, radius * 2f);
        internal override Vector3 LocalCenter => center;
    }
    /// <summary>
    /// The mesh is ignored in this stub, so the box is always a unit cube around the transform,
    /// where Unity uses the shape of sharedMesh.
    /// </summary>
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
    }

    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public float minMoveDistance { get; set; } = 0.001f;
        public bool detectCollisions { get; set; } = true;
        public bool isGrounded { get; private set; } = true;
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        internal override Vector3 LocalSize => new Vector3(radius * 2f, height, radius * 2f);
        internal override Vector3 LocalCenter => center;
        public CollisionFlags Move(Vector3 motion)
        {
            // Move never collides here: the whole motion is applied, and the result is always None
            // with isGrounded left true, where Unity stops at colliders and reports the sides that
            // were hit.
            if (motion.magnitude >= minMoveDistance) transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            isGrounded = true;
            return collisionFlags = CollisionFlags.None;
        }
        /// <summary>
        /// Unity adds gravity to SimpleMove and returns whether the controller is grounded; this
        /// stub drops the vertical part and always returns true.
        /// </summary>
        public bool SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); return true; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;
        /// <summary>
        /// Force and Acceleration modes leave the velocity unchanged in this stub, where Unity
        /// applies them over the fixed step, dividing by mass for Force.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (mode == ForceMode.VelocityChange) velocity += force; else if (mode == ForceMode.Impulse) velocity += force / mass; }
        /// <summary>
        /// Torque is ignored in this stub, where Unity changes the angular velocity.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
        public bool IsSleeping() => velocity == Vector3.zero;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }
    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public bool simulated { get; set; } = true;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public const int IgnoreRaycastLayer = 4;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(new Ray(origin, direction));
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => Raycast(new Ray(origin, direction), maxDistance, layerMask, q);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, q);
        public static bool Raycast(Ray ray) => Raycast(ray, float.PositiveInfinity);
        public static bool Raycast(Ray ray, float maxDistance, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => Raycast(ray, out _, maxDistance, layerMask, q);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            foreach (RaycastHit h in RaycastAll(ray, maxDistance, layerMask, q)) if (hitInfo.collider == null || h.distance < hitInfo.distance) hitInfo = h;
            return hitInfo.collider != null;
        }
        // Every live collider in the mask whose bounds the ray enters within maxDistance (slab test), with the entry point.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in s_Colliders.ToArray())
            {
                if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && (q == QueryTriggerInteraction.Ignore || q == QueryTriggerInteraction.UseGlobal && !queriesHitTriggers)) continue;
                Bounds b = c.bounds;
                // Starting near at zero makes a ray that begins inside a box hit it at distance 0,
                // whereas Unity does not report a collider that contains the ray's origin.
                float near = 0f, far = maxDistance;
                Vector3 normal = -ray.direction;
                bool missed = false;
                for (int a = 0; a < 3 && !missed; a++)
                {
                    float o = ray.origin[a], d = ray.direction[a], lo = b.min[a], hi = b.max[a];
                    if (Mathf.Abs(d) < 1e-8f) { missed = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                    if (t1 > near) { near = t1; normal = Vector3.zero; normal[a] = d > 0 ? -1f : 1f; }
                    far = Mathf.Min(far, t2);
                    missed = near > far;
                }
                if (!missed) hits.Add(new RaycastHit { collider = c, distance = near, point = ray.GetPoint(near), normal = normal });
            }
            return hits.ToArray();
        }
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => 0;
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => false;
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) { hitInfo = default; return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) { hitInfo = default; return false; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) => new Collider[0];
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { }

        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();
        // After each fixed step: the trigger messages of the pairs whose bounds overlap now or did at the last step.
        internal static void Simulate()
        {
            s_Colliders.RemoveAll(c => c.m_Destroyed);
            List<Collider> live = s_Colliders.FindAll(c => c.Live);
            Bounds[] box = live.ConvertAll(c => c.bounds).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if ((a.isTrigger || b.isTrigger) && (Moves(a) || Moves(b)) && a.gameObject != b.gameObject && box[i].Intersects(box[j])) now.Add((a, b));
                }
            HashSet<(Collider, Collider)> was = s_Touching;
            s_Touching = now;
            foreach (var p in now) Send(p, was.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in was) if (!now.Contains(p) && p.Item1.Live && p.Item2.Live) Send(p, "OnTriggerExit");
        }
        static bool Moves(Collider c) => c is CharacterController || c.attachedRigidbody != null;
        static void Send((Collider a, Collider b) p, string message)
        {
            p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
            if (!p.b.m_Destroyed) p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
        }
    }
}
