// Stand-in for the Unity engine: UnityEngine.AI. There is no baked navigation mesh: every point is walkable, paths are
// straight lines and an agent walks toward its destination at its speed each frame.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public int mask { get; set; }
        public bool hit { get; set; }
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];
        public Vector3[] corners => (Vector3[])m_Corners.Clone();
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
        public int GetCornersNonAlloc(Vector3[] results)
        {
            int n = System.Math.Min(results.Length, m_Corners.Length);
            System.Array.Copy(m_Corners, results, n);
            return n;
        }
        public void ClearCorners() { m_Corners = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // Always succeeds at the source point and ignores maxDistance and areaMask, where
            // Unity returns false when no NavMesh lies within maxDistance.
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, mask = 1, hit = true };
            return true;
        }
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            // Always builds a complete two-corner straight line and returns true, where Unity
            // routes around the baked NavMesh and can return false or a partial path.
            path.m_Corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
        // No edges exist on an unbounded walkable plane: reports no edge hit, with the source point.
        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = float.PositiveInfinity, hit = false };
            return false;
        }
        // Nothing blocks a straight line: no hit, the end point is reached.
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = targetPosition, normal = Vector3.up, distance = Vector3.Distance(sourcePosition, targetPosition), hit = false };
            return false;
        }
        public static int GetAreaFromName(string areaName) => areaName == "Walkable" ? 0 : areaName == "Not Walkable" ? 1 : areaName == "Jump" ? 2 : -1;
    }

    public sealed class NavMeshAgent : Behaviour
    {
        readonly List<Vector3> m_Corners = new List<Vector3>();
        Vector3 m_Destination;
        bool m_HasPath;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        public int areaMask { get; set; } = NavMesh.AllAreas;
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        /// <summary>
        /// True whenever the agent is active and enabled, where Unity also requires the agent to
        /// sit on a NavMesh.
        /// </summary>
        public bool isOnNavMesh => isActiveAndEnabled;
        public bool isOnOffMeshLink => false;
        /// <summary>
        /// Always false, so a path is usable right after SetDestination, where Unity may compute it
        /// over later frames.
        /// </summary>
        public bool pathPending => false;
        public bool hasPath => m_HasPath;
        public NavMeshPathStatus pathStatus => m_HasPath ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid;
        public Vector3 velocity { get; set; }
        public Vector3 desiredVelocity => m_HasPath && !isStopped && m_Corners.Count > 0 ? (m_Corners[0] - transform.position).normalized * speed : Vector3.zero;
        public Vector3 nextPosition { get => transform.position; set => transform.position = value; }
        public Vector3 steeringTarget => m_Corners.Count > 0 ? m_Corners[0] : transform.position;
        public Vector3 destination { get => m_HasPath ? m_Destination : transform.position; set => SetDestination(value); }
        public NavMeshPath path
        {
            get { var p = new NavMeshPath(); var c = new List<Vector3> { transform.position }; c.AddRange(m_Corners); p.m_Corners = c.ToArray(); p.status = pathStatus; return p; }
            set => SetPath(value);
        }
        public float remainingDistance
        {
            get
            {
                if (!m_HasPath) return 0f;
                float d = 0f; Vector3 from = transform.position;
                foreach (Vector3 c in m_Corners) { d += Vector3.Distance(from, c); from = c; }
                return d;
            }
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_Corners.Clear();
            m_Corners.Add(target);
            m_HasPath = true;
            return true;
        }
        public bool SetPath(NavMeshPath p)
        {
            m_Corners.Clear();
            Vector3[] c = p.m_Corners;
            for (int i = 1; i < c.Length; i++) m_Corners.Add(c[i]);
            m_HasPath = m_Corners.Count > 0;
            if (m_HasPath) m_Destination = m_Corners[m_Corners.Count - 1];
            return m_HasPath;
        }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath p) => NavMesh.CalculatePath(transform.position, targetPosition, areaMask, p);
        public void ResetPath() { m_Corners.Clear(); m_HasPath = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; ResetPath(); return true; }
        public void Move(Vector3 offset) => transform.position += offset;
        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;
        public bool SamplePathPosition(int areaMask, float maxDistance, out NavMeshHit hit) { hit = new NavMeshHit { position = transform.position }; return false; }

        internal override void OnEnableInternal() => EngineLoop.AddUpdater(this, Step);
        internal override void OnDisableInternal() => EngineLoop.RemoveUpdater(this);

        void Step()
        {
            // Moves at full speed from the first frame and snaps rotation to the heading, ignoring
            // acceleration, angularSpeed, autoBraking and avoidance, all of which Unity applies.
            if (!m_HasPath || isStopped || !updatePosition) { velocity = Vector3.zero; return; }
            float budget = speed * Time.deltaTime;
            Vector3 pos = transform.position, start = pos;
            while (m_Corners.Count > 0)
            {
                Vector3 target = m_Corners[0];
                bool last = m_Corners.Count == 1;
                float stop = last ? stoppingDistance : 0f;
                float dist = Vector3.Distance(pos, target);
                if (dist <= stop + 1e-4f) { if (last) break; m_Corners.RemoveAt(0); continue; }
                float step = System.Math.Min(budget, dist - stop);
                pos = Vector3.MoveTowards(pos, target, step);
                budget -= step;
                if (budget <= 0f) break;
            }
            if (updateRotation)
            {
                Vector3 dir = pos - start; dir.y = 0f;
                if (dir.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(dir);
            }
            velocity = Time.deltaTime > 0f ? (pos - start) / Time.deltaTime : Vector3.zero;
            transform.position = pos;
        }
    }

}
