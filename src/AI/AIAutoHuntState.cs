/*
 * Drives the character to kill a target monster until a chosen drop item appears, then hands off
 * to a walk to that item. AutoHuntData carries the target ids, the search radius and two
 * callbacks. Enter copies the ids into the attack helper, each think tick scans the drop list
 * before attacking, and release fires the cancel callback.
 */
using Game;
using ProtoMessage;
using Util;
using UnityEngine;

namespace AI
{
    public class AutoHuntData
    {
        public int targetMonsterId;
        public int targetDropId;
        /// <summary>
        /// Default search radius, copied into AutoAttackSkill.findDistance in Enter.
        /// </summary>
        public float distance = 15f;
        public System.Action onComplete;
        public System.Action onCancel;
    }
    //敌对怪攻击状态类（用于击杀）
    public class AIAutoHuntState : MainCharacterAIStatesBase
    {
        private AutoHuntData curData;
        /// <summary>
        /// 使用到的技能释放器
        /// </summary>
        AutoAttackSkill autoAttackSkill = new AutoAttackSkill();

        public AIAutoHuntState() : base()
        {

        }
        //所有攻击型类都可以响应的逻辑（释放法术动作可能不一样）
        public override void Enter(MainCharacterBase character, params object[] args)
        {

            // With no data the state cannot run, so the AI is reset to idle at once.
            if (args == null || args.Length == 0)
            {
                BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                return;
            }
            curData = args[0] as AutoHuntData;
            this.autoAttackSkill.findDistance = this.curData.distance;
            this.autoAttackSkill.targetMonsterId = this.curData.targetMonsterId;
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            // onCancel is cleared after it fires, so a second release of the same data does not
            // fire it again.
            if (curData.onCancel != null)
            {
                curData.onCancel();
                curData.onCancel = null;
            }
        }
        //参数为 [目标怪物ID]
        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoHunt;
        }
        /// <summary>
        /// 状态思考
        /// </summary>
        protected override void OnThinking()
        {
            DropItemLocal targetDropItem = null;
            foreach(var d in BaseManager<DropItemManager>.instance.dicDropItem.Values)
            {
                if(d.item.defineId == curData.targetDropId)
                {
                    targetDropItem = d;
                    break;
                }
            }
            if(targetDropItem != null)
            {
                // onCancel is cleared before AIRecoverNone so that, if the reset releases this
                // state, OnRelease does not fire it; both captured callbacks go to the walk toward
                // the drop instead.
                var onComplete = curData.onComplete;
                var onCancel = curData.onCancel;
                curData.onCancel = null;
                BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(targetDropItem.realPosition, 3f, onComplete, onCancel);
                return;
            }
            //放技能
            autoAttackSkill.Attack();
        }
    }
}
