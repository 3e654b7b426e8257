/*
 * A main-character AI state that, on each think tick, fires the shared auto-attack routine unless
 * the character is in a collection state or the player is steering. Enter configures the attack
 * helper before any thinking happens.
 */
using Game;
using Util;
using UnityEngine;


namespace AI
{
    public class AIAutoFightState : MainCharacterAIStatesBase
    {
        /// <summary>
        /// 使用到的技能释放器
        /// </summary>
        AIAutoMapInstanceAction curType;//状态
        AutoAttackSkill autoAttackSkill = new AutoAttackSkill();

        public AIAutoFightState() : base()
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // args[0] must be a boxed float and args[1] a boxed int; a boxed int in the first
            // slot, or fewer than two arguments, throws on unboxing.
            autoAttackSkill.findDistance = (float)args[0];
            autoAttackSkill.targetMonsterId = (int)args[1];
        }
        //参数为 [目标怪物ID]
        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoFight;
        }

        protected override void OnThinking()
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() == CharacterStateType.COLLECTION_STATE || 
                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() == CharacterStateType.COLLECT_STATE)
                return;

            //放技能
            if (GameGlobalData.moveControlDir != Vector3.zero)
            {
                return;
            }
            autoAttackSkill.Attack(false);
        }

        protected override void OnUpdate() { }
    }
}
