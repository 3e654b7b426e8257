// Stand-in for the Unity engine: AsyncOperation, completed by the player loop or by background work.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        float m_Progress;
        bool m_AllowActivation = true;
        Action<AsyncOperation> m_Completed;
        internal Action m_OnActivate;

        public bool isDone { get; private set; }
        public float progress => isDone ? 1f : m_Progress;
        /// <summary>
        /// Priority is stored but never read in this stub, while Unity uses it to order pending
        /// async operations.
        /// </summary>
        public int priority { get; set; }
        public bool allowSceneActivation
        {
            get => m_AllowActivation;
            set { m_AllowActivation = value; if (value && !isDone && m_Progress >= 0.9f && m_OnActivate != null) EngineLoop.Post(Activate); }
        }
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }
        internal void SetProgress(float p)
        {
            m_Progress = p;
            if (p >= 0.9f && m_OnActivate != null && m_AllowActivation) Activate();
        }
        void Activate()
        {
            if (isDone) return;
            Action a = m_OnActivate; m_OnActivate = null;
            a?.Invoke();
            Complete();
        }
        internal void Complete()
        {
            if (isDone) return;
            m_Progress = 1f;
            isDone = true;
            Action<AsyncOperation> c = m_Completed; m_Completed = null;
            c?.Invoke(this);
        }
    }
}
