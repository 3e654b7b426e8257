using System;
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;

namespace Util
{
    /// <summary>
    /// The waits of Helper.WaitForCondition: each frame a wait's check is asked; onComplete runs once on the first
    /// frame it holds, onFailed once maxTime seconds pass without it. A wait is keyed by its uuid: adding the same
    /// uuid again replaces the old wait, RemoveWaitForCondition drops it with no callback.
    /// </summary>
    public class WaitForCondition : MonoSingleInstance<WaitForCondition>
    {
        private class Wait
        {
            public Action onComplete, onFailed;
            public CheckDelegate check;
            public float endTime;
        }

        private readonly Dictionary<int, Wait> m_waits = new Dictionary<int, Wait>();

        // A wait may outlive the scene it began in (the JuLing task waits for the normal map after its instance), so the
        // object stays across scene loads.
        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void AddWaitForCondition(int uuid, Action onComplete, Action onFailed, CheckDelegate check, float maxTime)
        {
            m_waits[uuid] = new Wait { onComplete = onComplete, onFailed = onFailed, check = check, endTime = Time.time + maxTime };
        }

        public void RemoveWaitForCondition(int uuid)
        {
            m_waits.Remove(uuid);
        }

        void Update()
        {
            foreach (var pair in new List<KeyValuePair<int, Wait>>(m_waits))
            {
                // A callback earlier in this frame may have removed or replaced this wait.
                if (!m_waits.TryGetValue(pair.Key, out Wait wait) || wait != pair.Value)
                    continue;
                bool done = wait.check();
                if (!done && Time.time < wait.endTime)
                    continue;
                m_waits.Remove(pair.Key);
                Action action = done ? wait.onComplete : wait.onFailed;
                if (action != null)
                    action();
            }
        }
    }
}
