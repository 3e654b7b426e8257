///--------------------------------------------------------
/// description：    -- 本人主角状态机中的战斗站立状态
/// -------------------------------------------------------
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Fight-idle state: the standing pose used in combat, which calls EndSkill on m_skillControl
    /// once COMPO_INTERVAL_MAX passes in this state without a reset.
    /// </summary>
    class MainCharacterFightIdleState: MainCharacterStatesBase
    {
        /// <summary>
        /// Time summed from Time.deltaTime since Enter or the last EndSkill call; it is reset to 0
        /// in both places.
        /// </summary>
        private float deltaTime;

        public MainCharacterFightIdleState()
        {
            m_type = CharacterStateType.FIGHTIDLE_STATE;
        }

        /// <summary>
        /// 进入战斗站立状态逻辑
        /// </summary>
        /// <param name="character"></param>
        /// <param name="args"></param>
        public override void Enter(MainCharacterBase character,params object[] args)
        {
            deltaTime = 0;
            // The dead check returns, so the fight-idle animation below does not play after
            // the change to death.
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_FIGHTIDLE);
                //如果状态机里面上一个状态是飞行状态或跳跃状态，则需要切回lanned
                if(MainCharacterBase.instance.mInfo.ActionState!=CharacterMountStateType.None)
                    MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.None);
            }
        }
        /// <summary>
        /// 角色是否可移动
        /// </summary>
        /// <returns></returns>
        public override bool IsCanMove()
        {
            return true;
        }

        public override bool IsCanSkill()
        {
            return true;
        }

        /// <summary>
        /// 战斗站立状态逻辑
        /// </summary>
        /// <param name="character"></param>
        public override void Update(MainCharacterBase character)
        {
            // Move input requests MOVE_STATE, but this frame still runs the timer and death check
            // below.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
            }
            // Example: with COMPO_INTERVAL_MAX of 2 and 0.5 s frames, the sum is 2.0 after four
            // frames, which is not greater than 2, and 2.5 on the fifth, so EndSkill runs then and
            // the counter restarts from 0.
            deltaTime += Time.deltaTime;
            if (deltaTime > GameDefine.COMPO_INTERVAL_MAX)
            {
                deltaTime = 0;
                character.m_skillControl.EndSkill();
            }
            // Checks the Person_State.DIE flag every frame, in addition to the isDead check made
            // on Enter.
            if (character.mInfo.FlagState[ProtoMessage.Person_State.DIE])
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.DEAD_STATE);
            }

        }

        public override void ResetAnimat(MainCharacterBase character)
        {
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_FIGHTIDLE);
            }
        }

        /// <summary>
        /// Nothing to undo on exit: Enter changes only the animation and the mount state.
        /// </summary>
        public override void Release(MainCharacterBase character, params object[] args)
        {
        }
    }
}
