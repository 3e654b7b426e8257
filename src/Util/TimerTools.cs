/*
 * Runs delayed actions as coroutines on a MonoBehaviour supplied through SetMonoBehaviour; without
 * one, AddDelayAction does nothing. Only the newest coroutine is kept, so StopAction stops just
 * that one. StopAllAction stops every coroutine on the host, including ones not started here.
 */
using UnityEngine;
using System.Collections;
using System;
using Util.SingleInstance;

namespace Util
{
    public class TimerTools : SingleInstance<TimerTools>
    {
        private MonoBehaviour _monoBehaviour;
        private Coroutine coroutine;
        private int latestDelayId;
        /// <summary>
        /// 初始化需要使用的类
        /// </summary>
        /// <param name="monoBehaviour"></param>
        public void SetMonoBehaviour(MonoBehaviour monoBehaviour)
        {
            _monoBehaviour = monoBehaviour;
        }

        public void AddDelayAction(float delay, Action action)
        {
            if (_monoBehaviour != null)
            {
                coroutine = _monoBehaviour.StartCoroutine(DelayAction(delay, action));
            }
        }

        public void StopAction()
        {
            if (coroutine != null)
            {
                _monoBehaviour.StopCoroutine(coroutine);
            }
        }

        public void StopAllAction()
        {
            if (_monoBehaviour != null)
            {
                _monoBehaviour.StopAllCoroutines();
            }
        }

        IEnumerator DelayAction(float delay, Action action)
        {
            // The id is taken before the first yield, which StartCoroutine runs synchronously, so
            // it is set before AddDelayAction returns. For example, delays A then B get ids 1 and
            // 2.
            int delayId = ++latestDelayId;
            yield return new WaitForSeconds(delay);
            if (action != null)
            {
                action();
                // Cleared only after a non-null action has run, and only if this is the latest tracked delay.
                if (delayId == latestDelayId)
                {
                    coroutine = null;
                }
            }
        }
    }

}
