///--------------------------------------------------------
/// description：    -- 本人主角状态机中的被击退状态
/// -------------------------------------------------------
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Knock-back state that slides the character from its current position to a target over the
    /// skill's hitBackTime while the hit animation plays, then returns to fight idle.
    /// </summary>
    class MainCharacterHitBackState:MainCharacterStatesBase
    {
        public MainCharacterHitBackState()
        {
            m_type = CharacterStateType.HITBACK_STATE;
        }

        /// <summary>
        /// How long the state lasts: 90% of the Hit clip's length if such a clip is found,
        /// otherwise the knock-back time.
        /// </summary>
        private float m_time;//动画时间
        /// <summary>
        /// Duration of the slide itself, taken from SkillDef.hitBackTime and used as the divisor in
        /// Update.
        /// </summary>
        private float m_backNeedTime;
        private FloatTimeCounter m_count = new FloatTimeCounter();

        private Vector3 m_startPos = Vector3.zero;
        private Vector3 m_targetPos = Vector3.zero;

        /// <summary>
        /// 进入技能异动逻辑
        /// </summary>
        /// <param name="data"></param>
        /// <param name="args"></param>
        public override void Enter(MainCharacterBase data,params object[] args)
        {
            m_time = 0;
            //以防此时状态机中的当前状态在移动状态
            if (null != data.meshControl)
            {
                data.meshControl.SetState(AnimatorStateEnum.Animator_HIT);

                AnimationClip[] clipArr = data.meshControl.RunningAnimatorController?.animationClips;
                if (null != clipArr)
                {
                    for (int i = 0; i < clipArr.Length; ++i)
                    {
                        if (clipArr[i].name == "Hit" || clipArr[i].name == "hit")
                        {
                            m_time = clipArr[i].length * 0.9f;
                            data.meshControl.Play(clipArr[i].name);
                            break;
                        }
                    }
                }
            }

            m_count.ResetCounter();
            // Callers must pass the target Vector3 as args[0] and the SkillDef as args[1].
            var skillDef = args[1] as SkillDef;
            m_startPos = data.m_transform.position;
            m_targetPos = (Vector3)args[0];
            m_backNeedTime = skillDef.hitBackTime;

            // When no clip is named Hit or hit, m_time stays 0, so the state then lasts exactly as
            // long as the slide.
            if(0 == m_time)
            {
                m_time = m_backNeedTime;
            }
        }
        
        /// <summary>
        /// 角色是否可移动
        /// </summary>
        /// <returns></returns>
        public override bool IsCanMove()
        {
            return false;
        }

        /// <summary>
        /// 技能异动状态逻辑
        /// </summary>
        /// <param name="character"></param>
        public override void Update(MainCharacterBase character)
        {
            // Leaving depends on m_time while the slide uses m_backNeedTime, so the two can end at
            // different moments.
            if (m_count.GetPassTime() > m_time)
            {
                character.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }else
            {
                //Task Lerp
                float timeLerp = m_count.GetPassTime() / m_backNeedTime;
                // The square root front-loads the motion: at a quarter of the knock-back time the
                // ratio 0.25 becomes 0.5, so the character is already halfway there.
                timeLerp = Mathf.Sqrt(timeLerp);
                // Past the knock-back time the ratio exceeds 1, and the position stays where the
                // last step left it until m_time runs out.
                if (timeLerp <= 1)
                    character.m_transform.position = Vector3.Lerp(m_startPos, m_targetPos, timeLerp);

            }
        }

        public override void ResetAnimat(MainCharacterBase data)
        {
            data.meshControl.SetState(AnimatorStateEnum.Animator_HIT);
        }
    }
}
