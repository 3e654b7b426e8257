/*
 * Stack-based pool for reference types. Spawn pops the most recently recycled item or returns null
 * when empty. Recycle ignores null and items already pooled, using a linear Contains scan.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Util.Pool
{
    public class Pool<T> : IPool where T : class
    {
        protected Stack<T> m_data;
        public Pool()
        {
            m_data = new Stack<T>();
        }
        public virtual T Spawn()
        {
            T t = null;
            if (m_data.Count > 0)
            {
                t = m_data.Pop();
            }
            return t;
        }
        public virtual void Recycle(T t)
        {
            if (t != null && !m_data.Contains(t))
            {
                m_data.Push(t);
            }
        }
        public virtual void Clear()
        {
            m_data.Clear();
        }
    }
}
