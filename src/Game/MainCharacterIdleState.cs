///--------------------------------------------------------
/// description：    -- 本人主角状态机中的站立状态
/// -------------------------------------------------------
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// Standing state that, on Enter, redirects to death, mount idle or wing idle when those apply,
    /// and otherwise plays the idle pose and shows the scene shadow.
    /// </summary>
    class MainCharacterIdleState : MainCharacterStatesBase
    {
        public MainCharacterIdleState()
        {
            m_type = CharacterStateType.IDLE_STATE;
        }
        /// <summary>
        /// 进入站立状态逻辑
        /// </summary>
        /// <param name="data"></param>
        /// <param name="args"></param>
        public override void Enter(MainCharacterBase character,params object[] args)
        {
            // While a scene is loading, Enter does nothing at all: no animation, no mount report
            // and no redirect.
            if(SingleInstance<SceneManager>.instance.IsLoading)
                return;
            // Checks run in priority order: death first, then riding, then any of the three wing
            // action states; only the final branch sets up plain idle.
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.DEAD_STATE);
            }else if (null != character.meshControl && character.meshControl.IsMountNow)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
            }else if (MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Wing_Idle
                || MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Wing_Move
                || MainCharacterBase.instance.mInfo.ActionState == CharacterMountStateType.Wing_Charge)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.WING_IDLE_STATE);
            }else
            {
                if (null != character.meshControl)
                {
                    character.meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
                    //如果状态机里面上一个状态是飞行状态或跳跃状态，则需要切回lanned
                    if (MainCharacterBase.instance.mInfo.ActionState != CharacterMountStateType.None)
                        MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.None);
                }
                // 展示阴影
                if(SingleInstance<SceneManager>.instance.CurScene?.m_shadow!=null)
                    SingleInstance<SceneManager>.instance.CurScene?.m_shadow?.gameObject.SetActive(true);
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
        /// 站立状态逻辑
        /// </summary>
        /// <param name="data"></param>
        public override void Update(MainCharacterBase data)
        {
            // Move input and the DIE flag are both checked every frame; if both hold, MOVE_STATE
            // is requested first and DEAD_STATE second.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
            }
            if (data.mInfo.FlagState[ProtoMessage.Person_State.DIE])
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.DEAD_STATE);
            }
        }
    }
}
