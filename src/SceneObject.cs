/*
 * Marks a mesh that SceneAreaManager can hide or show and whose collider it can toggle. Awake
 * registers the object in the manager's cell map, and OnDestroy removes it. Link sorts the mesh by
 * height into a SceneSize and decides collider control. Later, SceneArea calls CheckShowRender
 * with a distance level, and Work or Wait to enable or disable the collider.
 */
using UnityEngine;

public class SceneObject : MonoBehaviour
{
    [HideInInspector]
    public Vector3 m_pos;
    [HideInInspector]
    public Vector3 m_center;
    [HideInInspector]
    public Vector3 m_size;

    [SerializeField]
    public SceneSize m_sizeEnum;
    [SerializeField]
    public MeshRenderer m_render;
    [SerializeField]
    public MeshCollider m_collider;

    [SerializeField]
    bool m_colliderControl;
    [SerializeField]
    private bool m_needCheck = true;

    /// <summary>
    /// Takes the MeshRenderer on this GameObject; CheckSize runs only when one exists, while
    /// CheckCollider always runs.
    /// </summary>
    public void Link(MeshRenderer render)
    {
        m_render = GetComponent<MeshRenderer>();

        if (m_render != null)
        {
            CheckSize(m_render);
        }

        CheckCollider();
    }

    /// <summary>
    /// A temporary BoxCollider supplies the mesh's local size. Its height is scaled by localScale.y
    /// and sorted: below 12 is Small, below 24 Normal, below 80 Big, otherwise Huga. A size y of 5
    /// with scale 3 gives 15, so Normal. Objects whose name contains terrain skip this and are
    /// marked as needing no render check.
    /// </summary>
    void CheckSize(MeshRenderer render)
    {
        if (name.Contains("terrain"))
        {
            m_needCheck = false;
            return;
        }

        var collider = gameObject.AddComponent<BoxCollider>();

        m_render = render;
        m_pos = render.gameObject.transform.position;
        m_size = collider.size;
        m_center = collider.center;

        float x = Mathf.Abs(m_size.z * render.gameObject.transform.localScale.z);
        float y = Mathf.Abs(m_size.y * render.gameObject.transform.localScale.y);
        float z = Mathf.Abs(m_size.x * render.gameObject.transform.localScale.x);

        if (y < 12.0f)
        {
            m_sizeEnum = SceneSize.Small;
        }
        else if (y < 24.0f)
        {
            m_sizeEnum = SceneSize.Normal;
        }
        else if (y < 80.0f)
        {
            m_sizeEnum = SceneSize.Big;
        }
        else
        {
            m_sizeEnum = SceneSize.Huga;
        }

        // Removes the measuring collider at once so it never takes part in physics.
        DestroyImmediate(collider);
    }

    void CheckCollider()
    {
        if (name.Contains("terrain"))
        {
            m_collider = gameObject.GetComponent<MeshCollider>();

            if (m_collider == null)
            {
                m_collider = gameObject.AddComponent<MeshCollider>();
            }

            // A terrain collider is never toggled by Work or Wait.
            m_colliderControl = false;
        }
        else
        {
            Transform tf = transform;

            // Set when some ancestor is named sbc; reaching the root without one leaves the object
            // without a managed collider.
            bool bSbc = false;

            //寻找他的父亲，如果父亲是sbc的化，那就创建碰撞体
            while (tf.parent != null)
            {
                if (tf.parent.name == "sbc")
                {
                    bSbc = true;
                    break;
                }

                tf = tf.parent;
            }

            if (bSbc)
            {
                m_collider = gameObject.GetComponent<MeshCollider>();

                if (m_collider == null)
                {
                    m_collider = gameObject.AddComponent<MeshCollider>();
                }

                m_colliderControl = true;
            }
           
        }
       
    }

    /// <summary>
    /// Relies on the manager's Awake having created its dictionary; registration uses the current
    /// transform position.
    /// </summary>
    void Awake()
    {
        Util.SingleInstance.MonoSingleInstance<SceneAreaManager>.instance.Add(this);
        m_render = GetComponent<MeshRenderer>();
    }

    void OnDestroy()
    {
        Util.SingleInstance.MonoSingleInstance<SceneAreaManager>.instance.Del(this);
    }

    public void CheckShowRender(SceneSize size)
    {
        if (m_render == null)
        {
            return;
        }

        if (m_needCheck)
        {
            // Rendered when this object's category compares at or above the requested level;
            // objects with m_needCheck false keep their renderer state.
            if (m_sizeEnum >= size)
            {
                m_render.enabled = true;
            }
            else
            {
                m_render.enabled = false;
            }
        }
    }

    public void Work()
    {
        if (m_colliderControl && m_collider != null)
        {
            m_collider.enabled = true;
        }
    }

    public void Wait()
    {
        if (m_colliderControl && m_collider != null)
        {
            m_collider.enabled = false;
        }
    }
}
