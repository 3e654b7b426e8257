using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Finite state machine: one registered state object per enum key, one current state.
    /// ChangeState releases the current state and enters the new one; the state being entered is
    /// visible through GetNextState while the old one releases.
    /// </summary>
    public class FSMMachine<TData, TState, TEnum> where TState : class, IState<TData>
    {
        protected Dictionary<TEnum, TState> m_dic = new Dictionary<TEnum, TState>();
        protected TData m_data;
        protected TState m_curState;
        protected TState m_nextState;

        public FSMMachine()
        {
        }

        public FSMMachine(TData data)
        {
            m_data = data;
        }

        /// <summary>
        /// A key that is not registered, or the current state again, is ignored and the current state stays.
        /// </summary>
        public virtual void ChangeState(TEnum state, params object[] args)
        {
            TState next;
            if (!m_dic.TryGetValue(state, out next) || next == m_curState)
            {
                return;
            }
            m_nextState = next;
            TState cur = m_curState;
            if (cur != null)
            {
                cur.Release(m_data, args);
            }
            m_curState = next;
            m_nextState = null;
            next.Enter(m_data, args);
        }

        public virtual void Update()
        {
            if (m_curState != null)
            {
                m_curState.Update(m_data);
            }
        }

        public TState GetState()
        {
            return m_curState;
        }

        public TState GetNextState()
        {
            return m_nextState;
        }
    }
}
