/*
 * Stack-backed object pool for messages: Spawn pops a recycled instance or constructs a new one,
 * Recycle pushes one back, and Clear empties the stack. PoolInitObject runs only on freshly
 * constructed instances, not on reused ones.
 */
using System;


using Util.Pool;

namespace Util.Network.NetWorkMessage
{
    public class MessagePool<T> : Pool<T> where T : class, IPoolObjectBase, new()
    {
        public override T Spawn()
        {
            T instance = null;
            if (this.m_data.Count == 0)
            {
                instance = this.Create();
                // Reused instances popped below skip this call, so they keep whatever state they
                // had when recycled.
                instance.PoolInitObject();
            }
            else
            {
                instance = this.m_data.Pop();
            }

            return instance;
        }

        /// <summary>
        /// Recycle item to pool
        /// </summary>
        /// <param name='t'>
        /// instance of item
        /// </param>
        public override void Recycle(T t)
        {
            if (t != null)
            {
                // Linear search over the stack; it keeps one instance from being pushed twice,
                // which would let two Spawn calls return the same object.
                if (!this.m_data.Contains(t))
                {
                    this.m_data.Push(t);
                }
            }
        }

        /// <summary>
        /// Clear pool.
        /// </summary>
        public override void Clear()
        {
            // Each pooled item gets PoolUnInitObject before the stack is emptied.
            foreach (T t in this.m_data)
            {
                t.PoolUnInitObject();
            }
            this.m_data.Clear();
        }

        /// <summary>
        /// Create instance.
        /// </summary>
        protected virtual T Create()
        {
            return new T();
        }
    }
}
