using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 角色受击状态
    /// </summary>
    internal class CharacterHitState : MessageCharacterStateBase
    {
        private float m_time = 0;

        float deltaTime = 0;

        public CharacterHitState()
        {
            m_type = CharacterStateType.HIT_STATE;
        }

        public override void Enter(MessageCharacter data, params object[] args)
        {
            if (data.meshControl != null)
            {
                data.meshControl.SetState(AnimatorStateEnum.Animator_HIT);
            }

            // This checks meshControl for null before reading its clips. If no hit clip
            // is found, m_time stays at 0 or its previous value, so the state ends on the next
            // frame.
            if (data.meshControl?.RunningAnimatorController?.animationClips != null)
            {
                var animes = data.meshControl.RunningAnimatorController.animationClips;
                for (int j = 0; j < animes.Length; j++)
                {
                    if (animes[j].name == "Hit" || animes[j].name == "hit" || animes[j].name == "hurt")
                    {
                        m_time = animes[j].length * 0.9f;

                        data.meshControl.Play(animes[j].name, 0);
                        break;
                    }
                }
            }
        }

        public override void Release(MessageCharacter character, params object[] args)
        {
            deltaTime = 0;
        }

        public override void Update(MessageCharacter character)
        {
            deltaTime += Time.deltaTime;

            // Unlike HitBack, this never checks the pending-death flag, so it always returns to
            // fight idle.
            if (deltaTime > m_time)
            {
                character.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="character"></param>
        public override void ResetAnimat(MessageCharacter data)
        {
            data.meshControl.SetState(AnimatorStateEnum.Animator_HIT);
        }
    }
}
