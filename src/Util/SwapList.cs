using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Double buffer shared by two threads: Add puts items in the working list; Swap moves them,
    /// in order, behind the waiting items, which one consumer reads with GetWaitingData and drops
    /// with ClearWaitingData.
    /// </summary>
    public class SwapList<T>
    {
        private readonly object m_lock = new object();
        private List<T> m_working = new List<T>();
        private List<T> m_waiting = new List<T>();

        public void Add(T item)
        {
            lock (m_lock)
            {
                m_working.Add(item);
            }
        }

        public int GetWorkingLength()
        {
            lock (m_lock)
            {
                return m_working.Count;
            }
        }

        public void Swap()
        {
            lock (m_lock)
            {
                m_waiting.AddRange(m_working);
                m_working.Clear();
            }
        }

        public T[] GetWaitingData()
        {
            lock (m_lock)
            {
                return m_waiting.ToArray();
            }
        }

        public void ClearWaitingData()
        {
            lock (m_lock)
            {
                m_waiting.Clear();
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                m_working.Clear();
                m_waiting.Clear();
            }
        }
    }
}
