/*
 * Runs a drifting skill state in which the player can still steer but cannot cast other skills.
 * While the state lasts, Update sends an area damage request at a fixed interval, at most nine
 * times per entry. Each request lists every character within the drift radius except the player.
 * Only the Assist career sends requests, with the skill id chosen by sex. Release resets the
 * movement controller.
 */
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public class MainCharacterSkillDriftState : MainCharacterStatesBase
    {
        /// <summary>
        /// Seconds since the last damage request; reset on entry and after each send.
        /// </summary>
        private float deltaTimeSendHurt;
        private int count;//默认发送9次

        public MainCharacterSkillDriftState()
        {

        }
        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // Both counters are cleared on every entry, so each drift gets its full set of sends.
            base.Enter(character, args);
            deltaTimeSendHurt = 0;
            count = 0;

            if (MainCharacterBase.instance.mInfo.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
            }
            else
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_SkillDrift);
            }

        }
        public override CharacterStateType GetType()
        {
            return CharacterStateType.SKILL_DRIFT;
        }
        public override bool IsCanMove()
        {
            return true;
        }

        public override bool IsCanSkill()
        {
            return false;
        }
        public override void Update(MainCharacterBase character)
        {
            character.moveControl.Update();

            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                character.moveControl.ChangeState(MoveStateEnum.ControlMove);
            }

            // Once the accumulated time reaches SKILL_QINSHI_DRIFT_INTERVAL, a request is sent and
            // the timer restarts at zero. The count cap of 9 then silences further sends for the
            // rest of the state.
            deltaTimeSendHurt += Time.deltaTime;
            if (deltaTimeSendHurt >= GameDefine.SKILL_QINSHI_DRIFT_INTERVAL && count < 9)
            {
                deltaTimeSendHurt = 0;
                SendAroundTarget(character.mInfo);
                count++;
            }
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Pet_MoveFollow);
        }


        public override void Release(MainCharacterBase character, params object[] args)
        {
            // Unlike the walking state, the controller is always reset here, whatever state comes
            // next.
            character.moveControl.ChangeState(MoveStateEnum.None);
        }


        private void SendAroundTarget(MainCharacterInfo mInfo)
        {
            // The hit centre is the player's current position, taken again at each send.
            Vector3 attPoint = MainCharacterBase.instance.transform.position;
            ProtoMessage.Vector3 netV3 = new ProtoMessage.Vector3();
            Helper.V3ToNetV3(attPoint, ref netV3);

            ReqCountHurtResultMessage msg = new ReqCountHurtResultMessage();
            msg.fire = netV3;
            msg.acttackCount = 1;
            // For any career other than Assist, the method returns before building targets, so
            // nothing is sent; the call still counts toward the nine sends.
            if (mInfo.m_career == Career_Type.Assist)
            {
                if (mInfo.m_sex == Sex_Type.Man)
                {
                    msg.skillID = 31031;
                }
                else
                {
                    msg.skillID = 32031;
                }
            }
            else
            {
                return;
            }
            //范围目标
            List<CharacterUnitBase> targets = CharacterManager.instance.GetCharacterListByDis(attPoint, GameDefine.SKILL_QINSHI_DRIFT_RADIUS);
            foreach (var item in targets)
            {
                // The player's own entry is skipped so the player is not listed as a target.
                if (item.mInfoBase.ID == MainCharacterBase.instance.mInfo.id) continue;

                var count = new CountTarget();
                count.targetID = item.mInfoBase.ID;
                msg.count.Add(count);
            }


            // The request is sent even when no other character is in range, with an empty target
            // list.
            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }
    }
}
