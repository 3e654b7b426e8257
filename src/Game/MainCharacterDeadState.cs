///--------------------------------------------------------
/// description：    -- 本人主角状态机中的死亡状态
/// -------------------------------------------------------
using Util;
using Util.SingleInstance;
using Util.Network;
using UnityEngine;
using AI;
using ProtoBuf;
using ProtoMessage;

namespace Game
{
    /// <summary>
    /// Death state: closes any open talk, shows the death panel where the scene and battle type
    /// allow, schedules relive and a training restart under AutoTraining, and stops movement, AI,
    /// wings and skill cooldowns.
    /// </summary>
    class MainCharacterDeadState : MainCharacterStatesBase
    {
        public MainCharacterDeadState()
        {
            m_type = CharacterStateType.DEAD_STATE;
        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // Whenever the talk panel is showing, this ends the conversation, releases the talk
            // scene and hides its panel, in that order.
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_talk_panel"))
            {
                //退出本次对话
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Show_Talk, false);
                TalkScene.scene.Release();
                UIFrameWork.UIManager.Instance.HideUI("ui_talk_panel");
            }

            // Nothing is shown if the panel is already open. On fight maps it appears only for
            // Life, Guild_Chanllenge and Simulation_Field battles; on other maps it appears for
            // every instance type except DuJie.
            if (!UIFrameWork.UIManager.Instance.IsShowPanel("ui_dead_panel"))
            {
                if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Fight_Map)
                {
                    if (BattleManager.instance.CurBattleType == BattleType.Life 
                        || BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge || BattleManager.instance.CurBattleType == BattleType.Simulation_Field)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_dead_panel");
                    }
                }
                else
                {
                    if (MapInstanceData.instance.CurMapinstanceType != MapInstanceType.DuJie)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_dead_panel");
                    }
                }
            }

            //自动死亡
            if (MainCharacterBase.instance.aiControl.GetState().KindOf(MainCharacterAIStateType.AutoTraining))
            {
                if (SingleInstance<SceneManager>.instance.CurSceneType != Map_Type.Fight_Map)
                {
                    // The relive request is only sent off fight maps and uses the shorter delay of
                    // 1, so it comes before the training restart scheduled with a delay of 3,
                    // which runs on every map type.
                    Helper.AddDelayAction(1, ()=> {
                        ReqPlayerReliveMessage reliveMessage = new ReqPlayerReliveMessage();
                        reliveMessage.type = 1;
                        SingleInstance<TCPConnection>.instance.Send(reliveMessage.msgID, reliveMessage);
                    } );
                }
                Helper.AddDelayAction(3, ()=> {
                    //刷新挂机点
                    MainCharacterAIHelper.Instance.AutoTraining(GameGlobalData.trainingMonsterId);
                }); 
            }
            //选择目标设为空
            SingleInstance<GameGlobalData>.instance.SelectCharacter = null;
            
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Dead);
            }
            // Movement is cleared even when no mesh exists, unlike the animation step above.
            character.moveControl.ChangeState(MoveStateEnum.None);
            //AI清除所有行为
            MainCharacterAIHelper.instance.AIRecoverNone();
            // Asks for None only when a wing state other than None is current.
            if(MainCharacterMountHelper.instance.CurrentFlyState!=WingStatusEnum.None)
            {
                MainCharacterMountHelper.instance.RequestWingsStatus(WingStatusEnum.None);
            }
            //停止技能增益集中崩解倒计时
            MainCharacterSkillManager.instance.RecoverAllCooling();
        }

        /// <summary>
        /// The dead character cannot move; IsCanSkill is not overridden here.
        /// </summary>
        public override bool IsCanMove()
        {
            return false;
        }

        /// <summary>
        /// Nothing runs per frame; leaving death needs a state change from elsewhere, and Release
        /// then hides the death panel.
        /// </summary>
        public override void Update(MainCharacterBase character)
        {

        }

        public override void ResetAnimat(MainCharacterBase character)
        {
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Dead);
            }
        }
        /// <summary>
        /// Hides the death panel on exit, whichever branch of Enter showed it, and even if none
        /// did.
        /// </summary>
        public override void Release(MainCharacterBase character, params object[] args)
        {
             UIFrameWork.UIManager.Instance.HideUI("ui_dead_panel");
        }
    }
}
