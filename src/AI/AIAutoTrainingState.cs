/*
 * A training AI state that attacks on every think tick with no other checks; Enter takes a boxed
 * float search distance and a boxed int monster id for the attack helper.
 */
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;

namespace AI
{
    public class AIAutoTrainingState : MainCharacterAIStatesBase
    {
        /// <summary>
        /// 使用到的技能释放器
        /// </summary>
        AIAutoMapInstanceAction curType;//状态
        private FightSettings curSettings;
        AutoAttackSkill autoAttackSkill = new AutoAttackSkill();

        public AIAutoTrainingState() : base()
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            autoAttackSkill.findDistance = (float)args[0];
            autoAttackSkill.targetMonsterId = (int)args[1];
        }
        //参数为 [目标怪物ID]
        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoTraining;
        }

        protected override void OnThinking()
        {
            // Unlike AIAutoFightState, it keeps attacking even while the player steers or
            // collects.
            autoAttackSkill.Attack();
        }

        protected override void OnUpdate() { }
    }
}
