/*
 * Pools MonoBehaviour components under one root GameObject per pool, named after T, kept across
 * scene loads and parented to the GameObjectPoolManager's transform. Recycle calls
 * PoolUnInitObject, hides the object and moves it under the root. Spawn pops an object and calls
 * PoolInitObject, but does not activate it itself.
 */
using UnityEngine;
using System;
using Util.SingleInstance;

namespace Util.Pool
{
    /// <summary>
    /// 池在使用时，会进行Active的显示和隐藏，而直接Instantiate和Destroy并不会进行Active的操作。
    /// 这个问题目前无解，直接Destroy出来是隐藏的物体，在回收到池中在Active该物体，鼠标会有响应事件。
    /// 目前解决办法是默认创建显示状态物体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GameObjectPool<T> : Pool<T> where T : MonoBehaviour, IPoolObjectBase
    {
        public GameObject m_root;

        public GameObjectPool()
        {           
            m_root = new GameObject();
            m_root.name = typeof(T).ToString();
            GameObject.DontDestroyOnLoad(m_root);

            Helper.AddChild(MonoSingleInstanceDontDestroy<GameObjectPoolManager>.sTransform(), m_root.transform);
        }

        public override T Spawn()
        {
            T t = null;
            if (m_data.Count > 0)
            {
                t = m_data.Pop();
                t.PoolInitObject();
            }
            return t;
        }
        public override void Recycle(T t)
        {
            if (t != null && !m_data.Contains(t))
            {
                t.PoolUnInitObject();

                // Once Clear has destroyed the root, Unity's null comparison on m_root is true, so
                // late recycles destroy the object instead of pooling it.
                if (m_root != null)
                {
                    t.gameObject.SetActive(false);
                    if (t.transform.parent != m_root.transform)
                    {
                        Helper.AddChild(m_root.transform, t.transform);
                    }                    
                    m_data.Push(t);
                }
                else
                {
                    //防止释放场景所有物体后的残留
                    GameObject.Destroy(t.gameObject);
                }
            }           
        }

        public override void Clear()
        {
            foreach (var item in m_data)
            {
                item.PoolUnInitObject();
            }

            GameObject.Destroy(m_root);
            m_data.Clear();
        }
    }
}
