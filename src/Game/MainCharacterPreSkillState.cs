/*
 * Runs the wind-up phase of a player skill before the cast. Enter expects a skill id, a tween and
 * a target point. It parses the wind-up animation index from the skill's action name and turns the
 * character flat toward the target. It then starts the wind-up effects, applies a common cooldown,
 * and sends the wind-up request to the server. Update breaks into walking once joystick input has
 * been held long enough, and Release resets the animation index, kills the tween and clears the
 * hold timer.
 */
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public class MainCharacterPreSkillState : MainCharacterStatesBase
    {

        /// <summary>
        /// One request object is reused for every cast; only its fields are overwritten before each
        /// send.
        /// </summary>
        private ReqBeforeHandUseSkillMessage preSkillRequest;

        private Tweener tweener;
        /// <summary>
        /// Seconds of continuous joystick input, reset whenever input stops.
        /// </summary>
        private float pressTime = 0;

        public MainCharacterPreSkillState() : base()
        {
            m_type = CharacterStateType.PRE_SKILL_STATE;
            preSkillRequest = new ReqBeforeHandUseSkillMessage();
            preSkillRequest.fire = new ProtoMessage.Vector3();
        }
        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // Missing arguments leave the state entered without an animation or request.
            if (args == null || args.Length < 3)
            {
                Debug.Log("主角前摇状态没有正确传参");
                return;
            }
            //传入技能id
            int skillId = (int)args[0];

            tweener = args[1] as Tweener;

            Vector3 targetPoint = (Vector3)args[2];
            SkillDef skillInfo = SkillDefManager.instance.GetDataByID(skillId, 1);

            // Remove(0, 9) drops the nine-character prefix before the index. A name shorter than
            // nine characters or a non-numeric suffix throws, and the character returns to idle.
            int skillIndex = 0;
            try
            {
                //动作名 : skill_80_05
                //index : 5
                string index = ("" + skillInfo.skillEffectInfo.m_preSkillName.Remove(0, 9));
                skillIndex = int.Parse(index);
            }
            catch (System.Exception)
            {
                Debug.Log("前摇动作名应为skill_99_xx");
                character.ChangeStateIdle();
                return;
            }
            //播放动作
            character.meshControl.SetState(AnimatorStateEnum.Animator_PreSkill);
            character.meshControl.SetSkill(skillIndex);
          
            //播放前摇特效
            var preEffect = skillInfo.skillEffectInfo.m_preSkillEffectList;

            // CurrentState is set to 1 and returned to 0 after PRESKILL_COMMON_COOLDOWN seconds.
            // The same duration, converted to milliseconds, is added to the current Unix time as
            // the skill's cast cooldown end.
            skillInfo.CurrentState = 1;
            Helper.AddDelayAction(GameDefine.PRESKILL_COMMON_COOLDOWN, () => { skillInfo.CurrentState = 0; });
            MainCharacterSkillManager.instance.LockSkill(skillId, false);
            MainCharacterSkillManager.instance.SkillCastCD(skillId, TimeHelper.UnixTimeMSec() + (long)(GameDefine.PRESKILL_COMMON_COOLDOWN * 1000));

            // dir.y is zeroed so LookAt turns the character only around the vertical axis, even
            // when the target is higher or lower. The turn is skipped when the target is the
            // character's own position, because dir would then be zero.
            if (targetPoint != character.transform.position) {
                var dir = targetPoint - character.m_transform.position;
                dir.y = 0;

                character.mInfo.dir = dir;
                
                character.m_transform.LookAt(character.m_transform.position + dir);

            }

            if (preEffect != null)
            {
                foreach (var tmp in preEffect)
                {
                    EffectManager.instance.PlayPreSkillEffect(tmp, character, targetPoint);
                }
            }
            //发请求
            SendPreSkillMessage(skillId, targetPoint);
            // The skill's preSkillTime travels with the event so listeners can show the wind-up
            // duration.
            GameEventManager.instance.OnEvent(GameEventEnum.MainCharacterPreSkillCast, skillId, skillInfo.preSkillTime);
        }
        public override void Release(MainCharacterBase character, params object[] args)
        {

            //回复基础动作index
            character.meshControl.SetSkill(0);
            //清除tween
            if (tweener != null && tweener.IsPlaying())
            {
                // Kill(false) stops the tween without jumping to its end value.
                tweener.Kill(false);
            }
            GameEventManager.instance.OnEvent(GameEventEnum.MainCharacterPreSkillOff);
            pressTime = 0;
        }
        public override void Update(MainCharacterBase character)
        {
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                pressTime += Time.deltaTime;
            }
            else
            {
                pressTime = 0;
            }
            // Input must persist across consecutive frames whose deltaTime sum reaches
            // PRESKILL_MOVE_BREAK_DURATION. A single frame without input resets pressTime, so
            // brief taps never cancel the wind-up.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero) && pressTime >= GameDefine.PRESKILL_MOVE_BREAK_DURATION) {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
            }

        }
        public override bool IsCanMove()
        {
            return true;
        }
        public override bool IsCanSkill()
        {
            return true;
        }
        /// <summary>
        /// 释放前摇技能的请求
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="attackPoint"></param>
        private void SendPreSkillMessage(int skillId, Vector3 attackPoint)
        {
            // The Unity target point is copied field by field into the request's network vector
            // before sending.
            preSkillRequest.skillID = skillId;
            preSkillRequest.fire.x = attackPoint.x;
            preSkillRequest.fire.y = attackPoint.y;
            preSkillRequest.fire.z = attackPoint.z;

            SingleInstance<TCPConnection>.instance.Send(preSkillRequest.msgID, preSkillRequest);
        }
    }
}
