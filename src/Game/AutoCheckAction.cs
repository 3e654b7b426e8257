using System;
using System.Collections.Generic;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// Holds actions back until their condition holds: each frame every waiting condition is asked, and an action
    /// runs once, on the first frame its condition is true.
    /// </summary>
    public class AutoCheckAction : MonoSingleInstanceDontDestroy<AutoCheckAction>
    {
        private readonly List<KeyValuePair<Action, Func<bool>>> m_waiting = new List<KeyValuePair<Action, Func<bool>>>();

        public static void AddAction(Action action, Func<bool> condition)
        {
            GetInstance().m_waiting.Add(new KeyValuePair<Action, Func<bool>>(action, condition));
        }

        void Update()
        {
            for (int i = 0; i < m_waiting.Count; i++)
            {
                var item = m_waiting[i];
                if (item.Value())
                {
                    m_waiting.RemoveAt(i--);
                    if (item.Key != null) item.Key();
                }
            }
        }
    }
}
