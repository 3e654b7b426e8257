/*
 * Plays a hit animation while sliding the character from where it stands to a knock-back target,
 * then returns it to fight idle or death. Enter sets the state's length from the hit clip and the
 * slide's length from the skill's hitBackTime. Update accumulates frame time against both, and
 * Release zeroes the accumulator so the next hit starts from zero.
 */
using DG.Tweening;
using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 角色击飞状态
    /// </summary>
    internal class CharacterHitBackState : MessageCharacterStateBase
    {

        /// <summary>
        /// Time since entering, summed from Time.deltaTime; it is zeroed only in Release.
        /// </summary>
        float deltaTime = 0;

        /// <summary>
        /// Total time in the state: 90% of the hit clip, or hitBackTime when no clip is found.
        /// </summary>
        float m_time = 0;
        /// <summary>
        /// Time the slide takes to reach m_targetPos.
        /// </summary>
        float m_backNeedTime = 0;

        Vector3 m_startPos = Vector3.zero;
        Vector3 m_targetPos = Vector3.zero;

        public CharacterHitBackState()
        {
            m_type = CharacterStateType.HITBACK_STATE;
        }

        public override void Enter(MessageCharacter data, params object[] args)
        {
            m_time = 0;
            if (data.meshControl != null)
            {
                data.meshControl.SetState(AnimatorStateEnum.Animator_HIT);
            }
            

            // Looks for a clip named "Hit", "hit" or "hurt" and plays the first one found from its
            // start.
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
            // args must hold the target position at index 0 and the SkillDef at index 1; fewer
            // entries throw here.
            SkillDef def = args[1] as SkillDef;

            m_startPos = data.m_transform.position;
             m_targetPos = (Vector3)args[0];

            m_backNeedTime = def.hitBackTime;
            // With no matching clip, the state lasts exactly as long as the slide.
            if(m_time == 0)
            {
                m_time = m_backNeedTime;
            }
        }

        public override void Update(MessageCharacter character)
        {
            deltaTime += Time.deltaTime;

            // The death check is made when the state ends, so a character that dies mid-hit still
            // finishes the slide first.
            if (deltaTime > m_time)
            {
                if (character.m_bWillDead == false)
                {
                    character.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                }
                else
                {
                    character.ChangeState(CharacterStateType.DEAD_STATE);
                }
            }
            else
            {
                float per = deltaTime / m_backNeedTime;
                // The square root eases out: with hitBackTime 0.4 and 0.1 s elapsed, per =
                // sqrt(0.25) = 0.5, so half the distance is covered in a quarter of the time.
                per = Mathf.Sqrt(per);

                // Past the slide's end, the position is left at the target until m_time runs out.
                if (per <= 1)
                {
                    character.m_transform.position = Vector3.Lerp(m_startPos, m_targetPos, per);
                }
            }

        }

        public override void Release(MessageCharacter character, params object[] args)
        {
            
            deltaTime = 0;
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
