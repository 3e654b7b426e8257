/*
 * Base for main-character AI states. Update adds frame time and calls OnThinking once the total
 * reaches ThinkInterval, then calls OnUpdate every frame. Release primes the timer so the next
 * visit thinks almost at once.
 */
using UnityEngine;

namespace AI
{
    /// <summary>
    /// AI基类
    /// </summary>
    public abstract class MainCharacterAIStatesBase : Util.IState<Game.MainCharacterBase>
    {
        private float deltaTimeThinking = 0;

        public abstract void Enter(Game.MainCharacterBase character, params object[] args);

        public abstract bool KindOf(MainCharacterAIStateType e);

        protected abstract void OnThinking();

        /// <summary>
        /// 设置AI思考间隔，单位：秒
        /// </summary>
        protected virtual float ThinkInterval { get { return GameDefine.AI_THINK_INTERVALE; } }

        public void Release(Game.MainCharacterBase character, params object[] args)
        {
            // Set to 98% of the interval, so the state thinks soon after its next update. For
            // example, an interval of 0.5 gives 0.49, and thinking starts after 0.01 s more.
            deltaTimeThinking = ThinkInterval * 0.98f;
            OnRelease();
        }


        public void Update(Game.MainCharacterBase character)
        {
            deltaTimeThinking += Time.deltaTime;
            if (deltaTimeThinking >= ThinkInterval)
            {
                OnThinking();
                // Reset to 0 rather than reduced by the interval, so leftover time is dropped.
                deltaTimeThinking = 0f;
            }

            OnUpdate();
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnRelease()
        {
        }
    }
}
