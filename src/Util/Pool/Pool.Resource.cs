/*
 * Pools plain GameObjects under a root that survives scene loads and is parented to the
 * GameObjectPoolManager's transform. Recycle reparents and hides an object, Spawn pops and
 * reactivates one, and Count lets callers test for emptiness first.
 */
using UnityEngine;
using System;
using Util.SingleInstance;

namespace Util.Pool
{
    public class ResourcePool : Pool<GameObject>
    {
        public GameObject m_root;

        public int Count
        {
            get
            {
                return m_data.Count;
            }
        }

        public ResourcePool()
        {
            m_root = new GameObject();
            m_root.name = "ResourcePool";
            GameObject.DontDestroyOnLoad(m_root);

            Helper.AddChild(MonoSingleInstanceDontDestroy<GameObjectPoolManager>.sTransform(), m_root.transform);
        }

        public override GameObject Spawn()
        {
            GameObject go = null;
            if (m_data.Count != 0)
            {
                go = m_data.Pop();
                // A pooled object destroyed elsewhere compares equal to null; it is still popped
                // and returned as null.
                if (go != null)
                {
                    go.SetActive(true);
                }

            }
            return go;
        }

        public override void Recycle(GameObject t)
        {
            if (t != null && !m_data.Contains(t))
            {
                Helper.AddChild(m_root.transform, t.transform);
                t.SetActive(false);
                m_data.Push(t);
            }
        }

        /// <summary>
        /// Destroys the pooled objects and the root while the stack keeps its references;
        /// ResourcePoolManager forgets the pool right after calling this.
        /// </summary>
        public override void Clear()
        {
            foreach (GameObject go in m_data)
            {
                GameObject.Destroy(go);
            }

            GameObject.Destroy(m_root.gameObject);
        }
    }
}
