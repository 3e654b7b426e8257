/*
 * Base for scene colliders. In Awake, a component whose type is still None removes itself at once;
 * otherwise it turns the object's Collider into a trigger.
 */
using UnityEngine;

namespace Game
{
    public abstract class SceneColliderBase : MonoBehaviour
    {
        public virtual SceneColliderType Type
        {
            get
            {
                return SceneColliderType.None;
            }
        }

        private Collider m_collider;

        protected void Awake()
        {
            if (Type == SceneColliderType.None)
            {
                GameObject.DestroyImmediate(this);
                return;
            }

            m_collider = GetComponent<Collider>();
            if (m_collider != null)
            {
                m_collider.isTrigger = true;
            }
        }

        /// <summary>
        /// Assumes Awake found a Collider, and both accessors fail when there was none.
        /// </summary>
        public bool IsEnable
        {
            set { m_collider.enabled = value; }
            get { return m_collider.enabled; }
        }
    }
}
