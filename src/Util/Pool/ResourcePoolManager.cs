/*
 * Maps resource names to ResourcePools and creates a pool the first time a name is requested or
 * recycled. GetGameObject returns a pooled object or null. On null, the caller creates the object
 * itself and later hands it back through Recycle under the same name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Util.Pool
{
    class ResourcePoolManager : BaseManager<ResourcePoolManager>
    {
        private Dictionary<string, ResourcePool> m_dic;

        public ResourcePoolManager()
        {
            FreeType = ManagerFreeType.NeedFreeOnChangeMap;
            m_dic = new Dictionary<string, ResourcePool>();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Dispose()
        {
            Free();
            m_dic.Clear();
        }

        /// <summary>
        /// Clears every pool, destroying their objects and roots, and then forgets them.
        /// </summary>
        public override void Free()
        {
            foreach (KeyValuePair<string, ResourcePool> kv in m_dic)
            {
                kv.Value.Clear();
            }
            m_dic.Clear();
        }

        public override void Init()
        {
            m_dic = new Dictionary<string, ResourcePool>();

        }

        /// <summary>
        /// 获取一个物体
        /// </summary>
        /// <param name="resName"></param>
        /// <returns></returns>
        public GameObject GetGameObject(string resName)
        {
            ResourcePool pool;
            GameObject go = null;
            // Example: the first GetGameObject("fx") creates an empty pool named fx and returns
            // null; after Recycle("fx", go), the next call returns go reactivated.
            if (m_dic.TryGetValue(resName,out pool))
            {
                if (pool != null && pool.Count > 0)
                {
                   go = pool.Spawn();
                }
            }
            else
            {
                pool = new ResourcePool();
                pool.m_root.name = resName;
                m_dic.Add(resName, pool);
            }
            return go;
        }

        public void Recycle(string resName, GameObject go)
        {
            ResourcePool pool;
            if (!m_dic.TryGetValue(resName, out pool))
            {
                pool = new ResourcePool();
                pool.m_root.name = resName;
                m_dic.Add(resName, pool);
            }
            pool.Recycle(go);
        }
    }
}
