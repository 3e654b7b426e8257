/*
 * Holds two static pools with identical behaviour; each closed generic type has its own stack,
 * shared across the program. Spawn pops a recycled instance or creates one with new T(), so it
 * never returns null. Recycle ignores null and items already on the stack. Nothing resets recycled
 * objects, so callers must reinitialise whatever Spawn returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Util.Pool
{
    public class ClassPool<T> where T : class, new()
    {
        protected static Stack<T> m_data = new Stack<T>();

        public static T Spawn()
        {          
            T t = null;
            if (m_data.Count > 0)
            {
                t = m_data.Pop();
            }
            else
            {
                t = new T();
            }
            return t;
        }

        public static void Recycle(T t)
        {

            // Contains scans the whole stack, so each Recycle takes time linear in the pool size.
            if (t != null && !m_data.Contains(t))
            {
                m_data.Push(t);
            }
        }

        public static void Clear()
        {
            m_data.Clear();
        }
    }

    public class ClassAutoPool<T> where T : class, new()
    {
        protected static Stack<T> m_data = new Stack<T>();

        public static T Spawn()
        {
            T t = null;
            if (m_data.Count > 0)
            {
                t = m_data.Pop();
            }
            else
            {
                t = new T();
            }
            return t;
        }

        public static void Recycle(T t)
        {

            if (t != null && !m_data.Contains(t))
            {
                m_data.Push(t);
            }
        }

        public static void Clear()
        {
            m_data.Clear();
        }
    }
}
