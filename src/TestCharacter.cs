/*
 * Holds a keyboard test controller for a character that walks on the NavMesh. Start places it near
 * a fixed point, and Update moves it relative to the camera, keeping it off NavMesh edges and at
 * ground height. Awake caches the transform and then removes this component with DestroyImmediate.
 */
using UnityEngine;
using Util.SingleInstance;
using Game;
using UnityEngine.AI;

public class TestCharacter : MonoSingleInstance<TestCharacter>
{
    private NavMeshAgent m_agent;
    private Animator m_animator;
    public Transform m_transform;

    Vector3 m_dir;

    protected override void Awake()
    {
        base.Awake();
        m_transform = transform;

        DestroyImmediate(this);
    }

    void Start()
    {
        m_agent = gameObject.AddComponent<NavMeshAgent>();
        // Speed and radius are set to 0 so the agent does not move the character; Update sets the
        // position directly.
        m_agent.speed = 0;
        m_agent.radius = 0;
        m_agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        m_animator = gameObject.GetComponent<Animator>();
        m_animator.SetInteger("state", 0);

        m_transform.position = new Vector3(100, 11, 100);
        // The fixed start point is passed to NavPathControl.GetSamplePosition with a range of 20.
        m_transform.position = NavPathControl.GetSamplePosition(m_transform.position, 20);
    }

    void Update()
    {
        Vector3 dir = Vector3.zero;
        // Each key pair uses else-if, so W beats S and A beats D. A diagonal is not normalized, so
        // it can move faster than a single direction.
        if (Input.GetKey(KeyCode.W))
        {
            dir += Camera.main.gameObject.transform.forward;
        }
        else if (Input.GetKey(KeyCode.S))
        {
            dir -= Camera.main.gameObject.transform.forward;
        }

        if (Input.GetKey(KeyCode.A))
        {
            dir -= Camera.main.gameObject.transform.right;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            dir += Camera.main.gameObject.transform.right;
        }

        dir.y = 0;
        if (dir == Vector3.zero)
        {
            m_animator.SetInteger("state", 0);
        }
        else
        {
            m_animator.SetInteger("state", 1);

            // Moves 20 units per second along the flattened direction and turns to face the next
            // position.
            float moveSpeed = 20;
            Vector3 nextPos = m_transform.position + dir * moveSpeed * Time.deltaTime;
            m_transform.LookAt(nextPos);
            NavMeshHit navHit;
            // Within 0.5 of a NavMesh edge the position is pushed out along the edge normal to
            // 0.5; at a distance of 0.2 it moves 0.3.
            if (NavMesh.FindClosestEdge(nextPos, out navHit, 255) && navHit.distance < 0.5f)
            {
                nextPos += navHit.normal * (0.5f - navHit.distance);
            }
            NavMesh.SamplePosition(nextPos, out navHit, 1f, -1);
            // Height is taken from a NavMesh sample within 1 unit of the new position.
            nextPos.y = navHit.position.y;
            m_transform.position = nextPos;
        }
    }
}
