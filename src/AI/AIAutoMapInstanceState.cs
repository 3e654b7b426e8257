/*
 * Two main-character AI states for instanced maps. AIAutoMapInstanceState attacks while a monster
 * is within 15 units. Otherwise it walks toward a monster found within 1000 units and asks the
 * trigger manager for the next target. It does nothing while following a team leader or under
 * manual steering. AIAutoMapMoving holds a destination and resets the AI to idle once the
 * character is near it.
 */
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace AI
{
    public class AIAutoMapInstanceState : MainCharacterAIStatesBase
    {
        /// <summary>
        /// 使用到的技能释放器
        /// </summary>
        AIAutoMapInstanceAction curType;//状态
        AutoAttackSkill autoAttackSkill = new AutoAttackSkill();

        public AIAutoMapInstanceState() : base()
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // Expects a boxed float distance, then a boxed int monster id, the same layout as
            // AIAutoFightState.
            autoAttackSkill.findDistance = (float)args[0];
            autoAttackSkill.targetMonsterId = (int)args[1];
        }
        //参数为 [目标怪物ID]
        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoMapInstance;
        }


        protected override void OnThinking()
        {
            if (BaseManager<TeamInfoManager>.Instance.GetFollowingState())
            {
                return;
            }
            if (GameGlobalData.moveControlDir != Vector3.zero)
            {
                return;
            }
            
            // A monster within 15 units means fighting this tick; otherwise the character heads
            // for a farther one.
            MessageCharacter cha = CharacterManager.Instance.GetMonsterByDis(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, 15);
            if (cha != null)
            {
                autoAttackSkill.Attack();
                return;
            }
            else
            {
                var nextmonster = CharacterManager.Instance.GetMonsterByDis(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, 1000);
                // A new walk is issued only when the character is not already auto-moving, so
                // repeated ticks do not restart the path.
                if (!Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl.GetState().KindOf(MoveStateEnum.AutoMove))
                {
                    if (nextmonster != null)
                    {
                        Util.BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(nextmonster.transform.position, 2f);
                    }
                }
                // Runs on every tick that has no monster near, whether or not a walk was started.
                Util.SingleInstance.MonoSingleInstanceDontDestroy<TriggerManager>.instance.AutoFindNextTarget();
            }
        }

        protected override void OnUpdate() { base.OnUpdate(); }
    }

    public class AIAutoMapMoving : MainCharacterAIStatesBase
    {
        Vector3 targetPos;
        public AIAutoMapMoving()
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // An empty argument list means there is no destination, so the AI falls back to idle.
            if (args.Length == 0)
            {
                BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                return;
            }
            targetPos = (Vector3)args[0];
        }

        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoMapMoving;
        }

        protected override void OnThinking()
        {
            // Arrival uses 3D straight-line distance. A spot 3 units across and 4 units up is at
            // distance 5, which is not below 5, so it does not count yet.
            if (Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, targetPos) < 5f)
            {
                Util.BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
            }
        }

        protected override void OnUpdate() { }
    }
}
