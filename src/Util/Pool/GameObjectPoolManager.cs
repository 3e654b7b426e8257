/*
 * Keeps one GameObjectPool per key and tears them all down in Free; FreeType marks this manager as
 * one to free on map change. Recycle keys pools by a name the caller gives, while GetGameObject
 * keys them by typeof(T).ToString(). The two reach the same pool only when Recycle is passed that
 * type name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Util.Pool
{
    class GameObjectPoolManager : BaseMonoManager<GameObjectPoolManager>
    {
        private Dictionary<string, IPool> m_dic;

        protected override void Awake()
        {
            FreeType = ManagerFreeType.NeedFreeOnChangeMap;
            base.Awake();
            m_dic = new Dictionary<string, IPool>();
        }

        public GameObjectPoolManager()
        {
        }

        public override void Dispose()
        {
            Free();
        }

        /// <summary>
        /// 将一个对象回收到对象池
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="t"></param>
        public void Recycle<T>(string name, T t) where T : MonoBehaviour, IPoolObjectBase, new()
        {
            GameObjectPool<T> pool = null;
            IPool inPool = null;
            if (m_dic.TryGetValue(name, out inPool))
            {
                // A name already used for a different T makes this cast yield null.
                pool = inPool as GameObjectPool<T>;
            }
            else
            {
                pool = new GameObjectPool<T>();
                m_dic.Add(name, pool);
            }
            
            pool.Recycle(t);
        }

        /// <summary>
        /// 清理并回收所有对象池的缓存对象
        /// </summary>
        public override void Free()
        {
            foreach (KeyValuePair<string, IPool> kv in m_dic)
            {
                kv.Value.Clear();
            }

            m_dic.Clear();

            // After the pools clear themselves, every remaining child of this manager's transform
            // is destroyed; each pool root is parented here by its constructor.
            foreach (Transform item in transform)
            {
                GameObject.Destroy(item.gameObject);
            }
        }

        /// <summary>
        /// Despite its name, returns the pool for T and creates and registers it on first use;
        /// Spawn on that pool returns null while it is empty.
        /// </summary>
        public GameObjectPool<T> GetGameObject<T>() where T : MonoBehaviour,IPoolObjectBase
        {
            string typeName = typeof(T).ToString();

            GameObjectPool<T> pool = null;
            IPool inPool = null;
            if (m_dic.TryGetValue(typeName, out inPool))
            {
                pool = inPool as GameObjectPool<T>;
            }
            else
            {
                pool = new GameObjectPool<T>();
                m_dic.Add(typeName, pool);
            }

            return pool;
        }
    }
}
