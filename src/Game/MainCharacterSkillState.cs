/*
 * Runs the main character's skill cast. On entry it checks the cast, turns the character, works
 * out an optional dash point on the nav mesh, plays the skill animation and tells the server which
 * skill was used. Effects, camera shakes, the combo window, the end of the animation and hit
 * reports are then scheduled as delayed actions. Each hit is sent as a hurt message over TCP, or
 * raised as a local event in single mode. m_counter is reset on Enter and drives IsCanMove and
 * IsCanSkill.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;
namespace Game
{
    public class MainCharacterSkillState : MainCharacterStatesBase
    {
        /// <summary>
        /// Becomes true once the combo time or the full animation time has passed; IsCanSkill
        /// returns it.
        /// </summary>
        bool m_skillCanCombo;
        private bool m_taskMove;
        System.Action m_action;

        /// <summary>
        /// Copied from SkillInfo.animationTime on Enter; when this delay ends, control goes back to
        /// the move or fight-idle state.
        /// </summary>
        float m_animationLength;

        SkillDef m_skillInfo;
        SkillUseInfo m_skillUseInfo;

        /// <summary>
        /// Request objects are reused fields, so each send overwrites the previous cast's values
        /// instead of allocating new ones.
        /// </summary>
        ReqUseSkillMessage m_msg = new ReqUseSkillMessage();
        ProtoMessage.Vector3 m_msgPos = new ProtoMessage.Vector3();
        ProtoMessage.Vector3 m_msgSkillMovePos = new ProtoMessage.Vector3();
        ProtoMessage.Vector3 m_msgSkillAttackTargetPos = new ProtoMessage.Vector3();

        /// <summary>
        /// Reused for every hit report; its target list is cleared at the start of each
        /// SendHurtMessage.
        /// </summary>
        ReqCountHurtResultMessage m_hurtMsg = new ReqCountHurtResultMessage();
        ProtoMessage.Vector3 m_hurtAttackPos = new ProtoMessage.Vector3();


        /// <summary>
        /// Measures time since the last Enter, compared against the combo time or the animation
        /// time.
        /// </summary>
        FloatTimeCounter m_counter = new FloatTimeCounter();
        /// <summary>
        /// Delayed actions owned by this state: cast effects, the combo delay and the
        /// end-of-animation delay. They are killed without being forced to complete on the next
        /// Enter and on Release.
        /// </summary>
        private System.Collections.Generic.List<Tweener> tweenerList = new List<Tweener>();

        public MainCharacterSkillState()
        {
            m_type = CharacterStateType.SKILL_STATE;
        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // A dead character or a bad argument returns early and leaves the state machine as it
            // is; args[0] must be a SkillUseInfo.
            if (character.mInfo.isDead)
            {
                Debug.Log("主角已经死亡，不能释放技能");
                return;
            }

            SkillUseInfo useInfo = args[0] as SkillUseInfo;

            if (useInfo == null)
            {
                Debug.Log("进入释放技能状态传递的参数错误");
                return;
            }

            // Copies the character's low-effect setting onto the skill definition before any
            // effect is played.
            useInfo.SkillInfo.IsLowEffect = character.mInfo.UseLowSkillEffect;

            if (!SkillCheck(useInfo))
            {
                // A failed pre-check drops the character straight to fight idle, with no animation
                // and no server message.
                MainCharacterBase.instance.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                return;
            }


            // Kills delays left from the previous cast, so its end-of-animation callback cannot
            // switch state in the middle of this skill.
            if (tweenerList.Count > 0)
            {
                foreach (var t in tweenerList)
                {
                    t.Kill(false);
                }
                tweenerList.Clear();
            }
            m_counter.ResetCounter();

            m_skillUseInfo = useInfo;

            m_animationLength = useInfo.SkillInfo.animationTime;
            m_skillInfo = useInfo.SkillInfo;
            m_skillCanCombo = false;

            Vector3 movePos = Vector3.zero;
          
            if (CalcSkillMove(useInfo, out movePos))
            {
                //移动的位置所以在导航网格上，修改位置
                if (!NavPathControl.IsOnNavMesh(movePos, 3f))
                {
                    CollisionFlags flags = character.GetComponentInChildren<CharacterController>().Move(Vector3.down * 5f * Time.deltaTime);
                    //受地面碰撞，没有速度就直接滑行
                    if (flags == CollisionFlags.None)
                    {
                        MainCharacterBase.instance.transform.DOMove(movePos, 0.1f).OnComplete(() =>
                        {
                            BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus(2);    //请求进入飞行状态
                        });
                        return;
                    }
                }

                // Stored so that MoveTowardsBySkillUse and the destination field of the skill
                // message both use this point.
                useInfo.m_movePostion = movePos;

                character.moveControl.MoveTowardsBySkillUse(useInfo);
            }

            SkillCastByUseInfo(useInfo);

            // Opens the combo window after m_skillComboTime, which can be earlier than the end of
            // the animation.
            tweenerList.Add(Helper.AddDelayAction(m_skillInfo.skillEffectInfo.m_skillComboTime, () =>
            {
                m_skillCanCombo = true;
            }));

            // At the end of the animation, any movement input goes to the move state with control
            // movement; otherwise the state goes to fight idle and movement stops.
            tweenerList.Add(Util.Helper.AddDelayAction(m_animationLength, () =>
            {
                m_skillCanCombo = true;

                if (GameGlobalData.moveControlDir != Vector3.zero)
                {
                    character.moveControl.ChangeState(MoveStateEnum.ControlMove);
                    character.GetFSM().ChangeState(CharacterStateType.MOVE_STATE);
                }
                else
                {
                    character.GetFSM().ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                    character.moveControl.ChangeState(MoveStateEnum.None);
                }
            }));

            character.meshControl.SetState(AnimatorStateEnum.Animator_SKILL);

            // The animation clip name is built from the ID's tens and ones digits. For example, ID
            // 123 gives section 12 and part 3, so "skill_12_03"; ID 5 gives "skill_00_05".
            int animationID = m_skillUseInfo.m_skillInfo.skillEffectInfo.m_skillAnimationID;
            int section = animationID / 10;
            int part = animationID % 10;
            string skillName = string.Format("skill_{0}_{1}", section.ToString("00"), part.ToString("00"));
            character.meshControl.Play(skillName);

            character.meshControl.SetSpeed(1f);

            // Sent after CalcSkillMove, so destination, fire position and facing reflect the
            // computed values. Sending also locks the skill in the skill manager.
            SendSkillMessage(useInfo);

            m_taskMove = false;
            // In single mode the cooldown is handled locally by the single-mode dispatcher.
            if (GameGlobalData.SINGLE_MODE)
            {
                SingleInstance<SingleMode.SingleModeDispatcher>.instance.SkillCoolingRecover(m_skillInfo.m_skillId);
            }
        }

        public override void Update(MainCharacterBase character)
        {
            // Only movement is updated here, so a dash started in Enter keeps going during the
            // skill.
            character.moveControl.Update();
        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            // Kills pending tracked delays so no combo or end-of-animation callback fires after
            // the state has been left.
            if (tweenerList.Count > 0)
            {
                foreach (var t in tweenerList)
                {
                    t.Kill(false);
                }
                tweenerList.Clear();
            }

            character.meshControl.SetState(AnimatorStateEnum.Animator_FIGHTIDLE);
            // Resets the animator to fight idle with skill 0 so the next state starts from a
            // neutral pose.
            character.meshControl.SetSkill(0);
        }

        public override bool IsCanMove()
        {
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                return false;
            }

            // If the skill has a combo time above zero, movement is allowed only after that time;
            // otherwise only after the full animation. For example, with a combo time of 0.4 and
            // 0.5 seconds passed, this returns true. The null-conditional comparison is false when
            // skillEffectInfo is null.
            if (m_skillInfo != null && m_skillInfo.skillEffectInfo?.m_skillComboTime > 0)
            {
                //动画间隔
                if (m_counter.GetPassTime() > this.m_skillInfo.skillEffectInfo.m_skillComboTime)
                {
                    return true;
                }
                return false;
            }
            if (m_counter.GetPassTime() > this.m_skillInfo.animationTime)
            {
                return true;
            }

            return false;
        }

        public override bool IsCanSkill()
        {
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                return false;
            }

            // Polling can open the combo window as soon as the counter passes the combo time,
            // without waiting for the delayed action to fire.
            if (m_skillInfo != null && m_skillInfo.skillEffectInfo?.m_skillComboTime > 0 )
            {
                if (m_counter.GetPassTime() > this.m_skillInfo.skillEffectInfo.m_skillComboTime)
                {
                    if (!m_skillCanCombo)
                    {
                        m_skillCanCombo = true;
                    }
                }
            }

            return m_skillCanCombo;
        }

        //技能在释放之前的检测
        bool SkillCheck(SkillUseInfo info)
        {
            // Blocks the cast whenever the character's flag state disables skills.
            if (!MainCharacterBase.instance.mInfo.IsFlagStateSkillEnable())
            {
                return false;
            }
            // Only self-buff skills check their buffs. m_buff_id is a comma-separated list, and an
            // entry that fails to parse is looked up as 0.
            if (info.SkillInfo.skillEffectInfo.m_playerSkillType == (int)MainCharacterSkillType.BuffSelf)
            {
                if (!string.IsNullOrEmpty(info.SkillInfo.m_buff_id))
                {
                    string[] ids = info.SkillInfo.m_buff_id.Split(',');
                    foreach (var id in ids)
                    {
                        int.TryParse(id, out int skillID);
                        var buffDef = SingleInstance<BuffDefManager>.instance.GetDataByID(skillID);
                        // A missing buff definition logs and allows the cast right away, so later
                        // IDs in the list are not checked.
                        if (buffDef == null)
                        {
                            Debug.Log(string.Format("SkillId = {0}的技能类型为3，但是没有buffid", info.SkillInfo.m_skillId));
                            return true;
                        }

                        // A buff with m_person_state 2 cannot be used while the character is in
                        // combat; tip text 39 is shown and the cast is refused.
                        if (buffDef.m_person_state == 2 && MainCharacterBase.instance.mInfo.FightState)     //2 脱离战斗状态
                        {
                            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(39));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        //根据技能类型执行对应的逻辑
        void SkillCastByUseInfo(SkillUseInfo skillUseInfo)
        {
            //播放技能特效
            foreach (var effectData in skillUseInfo.m_skillInfo.skillEffectInfo.m_castEffectList)
            {
                // Each cast effect is played at its own m_castTime and skipped if the character
                // has died by then.
                tweenerList.Add(Helper.AddDelayAction(effectData.m_castTime, () =>
                {
                    if (MainCharacterBase.instance.mInfoBase.isDead)  //是否死亡了
                    {
                        return;
                    }

                    SingleInstance<EffectManager>.instance.PlayerNormalEffectByPlayer(skillUseInfo, effectData, () =>
                    {
                    });

                    AudioHelper.PlaySFX(effectData.sfxName);
                }));
            }

            int temp = 0;
            foreach (var camInfo in skillUseInfo.SkillInfo.skillEffectInfo.m_cameraShakeInfoList)
            {
                // A zero-length value tween on temp serves only as a timer that fires the camera
                // event after delayTime. SetUpdate(true) makes it ignore Time.timeScale. These
                // tweens are not kept in tweenerList, so Enter and Release do not kill them.
                DOTween.To(()=> temp , (r)=> temp = r, 0, camInfo.delayTime).OnComplete(()=> { MonoSingleInstanceNoCreate<CameraContrller>.instance.PlayCameraEvent(camInfo); }).SetUpdate(true);


            }

            // Target-lock impact skills send hits 1 to n-1 at their own times. The last hit builds
            // an attack area around the target, collects characters within m_impactRange, and
            // reports hit n. For example, hitTimes [0.2, 0.5, 0.8] sends count 1 at 0.2 and count
            // 2 at 0.5; count 3 at 0.8 is sent only if a target exists.
            if (this.m_skillInfo.skillEffectInfo.m_playerSkillType == (int)MainCharacterSkillType.TargetLock 
                && m_skillInfo.skillEffectInfo.m_isImpect
                && skillUseInfo.m_skillInfo.skillEffectInfo.m_hitTimes.Count > 0)
            {
                var hitTimes = skillUseInfo.m_skillInfo.skillEffectInfo.m_hitTimes;
                float tmpTime = 0;

                skillUseInfo.FindTarget();

                for (int i = 0; i < hitTimes.Count - 1; i++)
                {
                    tmpTime = hitTimes[i];
                    int serverTimes = i + 1;
                    // serverTimes is declared inside the loop, so each closure captures its own
                    // hit number.
                    Helper.AddDelayAction(tmpTime, () =>
                    {
                        SendHurtMessage(skillUseInfo, serverTimes);
                    });
                }

                Helper.AddDelayAction(hitTimes[hitTimes.Count - 1], () =>
                {
                    if (skillUseInfo.m_target != null)
                    {
                        skillUseInfo.m_area = SkillAttackAreaCreater.CreateArea(skillUseInfo.m_target, skillUseInfo.m_attackPostion, m_skillInfo);

                        skillUseInfo.m_area.m_targets = BaseManager<CharacterManager>.Instance.GetCharacterListByDis(skillUseInfo.m_target.transform.position, skillUseInfo.m_skillInfo.skillEffectInfo.m_impactRange);
                        skillUseInfo.m_attackPostion = skillUseInfo.m_target.transform.position;

                        SendHurtMessage(skillUseInfo, hitTimes.Count);
                    }
                });

            }
            else if (m_skillInfo.skillEffectInfo.m_playerSkillType == (int)MainCharacterSkillType.Moving)
            {
                // Moving skills find targets and report a single hit at once.
                skillUseInfo.FindTarget();
                SendHurtMessage(skillUseInfo, 1);

            }
            else
            {
                // Other skills wait the penalty time before finding targets. Each hit is then
                // scheduled at hitTime minus that wait, clamped to 0. For example, a penalty of
                // 0.3 with hits [0.2, 0.6] fires the first hit right away and the second 0.3
                // seconds later. The shared serverTimes numbers the hits in the order they fire.
                float penaltyDelay = skillUseInfo.m_skillInfo.skillEffectInfo.m_penaltyTime;
                Helper.AddDelayAction(penaltyDelay, () =>
                {
                    int serverTimes = 1;
                    bool isHit = skillUseInfo.FindTarget();

                    if (isHit)
                    {
                        foreach (var hitTime in skillUseInfo.m_skillInfo.skillEffectInfo.m_hitTimes)
                        {
                            Helper.AddDelayAction(Mathf.Max(0, hitTime - penaltyDelay), () =>
                            {
                                SendHurtMessage(skillUseInfo, serverTimes++);
                            });
                        }
                    }
                });
            }
        }





        /// <summary>
        /// 根据技能使用信息计算技能移动信息
        /// </summary>
        /// <param name="skillUseInfo"></param>
        /// <param name="targetPos"></param>
        /// <returns></returns>
        bool CalcSkillMove(SkillUseInfo skillUseInfo, out Vector3 targetPos)
        {
            // Sets the character's facing and m_dir from the input mode and the target. It returns
            // true only when a dash point was computed. Each point is cut short by a nav-mesh
            // raycast from the current position, then sampled onto the nav mesh.
            bool isMove = false;
            targetPos = Vector3.zero;

            Vector3 targetDir = skillUseInfo.m_attackPostion;
            CharacterUnitBase target = skillUseInfo.m_target;
            MainCharacterBase self = MainCharacterBase.GetInstance();

            float skillMoveDist = skillUseInfo.SkillInfo.skillMoveDist;

            if (skillUseInfo.m_inputType == SkillInputType.Player_Control)
            {
                // For player-aimed positional skills, the dash goes all the way to the clicked
                // attack position when skillMoveDist is above zero; the distance value itself is
                // not used.
                if (skillUseInfo.m_skillInfo.isPositionBy)
                {
                    targetDir = skillUseInfo.m_attackPostion - self.m_transform.position;
                    targetDir.y = 0;
                    skillUseInfo.m_dir = targetDir.normalized;
                    self.mInfo.dir = targetDir;
                    self.m_transform.LookAt(self.m_transform.position + targetDir);

                    if (skillMoveDist > 0)
                    {
                        targetPos = skillUseInfo.m_attackPostion;
                        targetPos = NavPathControl.Raycast(self.m_transform.position, targetPos);
                        targetPos = NavPathControl.GetSamplePosition(targetPos, 10f);
                        isMove = true;
                    }
                }
                else
                {
                    targetDir = skillUseInfo.m_attackPostion;
                    // Without a target, the stored attack position is used as the direction vector
                    // itself, not as a point to aim at.
                    if (skillUseInfo.m_target != null)
                    {
                        targetDir = skillUseInfo.m_target.transform.position - self.transform.position;
                    }

                    targetDir.y = 0;
                    targetDir.Normalize();

                    self.m_transform.LookAt(self.m_transform.position + targetDir);
                    self.mInfo.dir = targetDir;
                    skillUseInfo.m_dir = targetDir;

                    skillMoveDist = skillUseInfo.SkillInfo.skillMoveDist;
                    if (skillMoveDist > 0)
                    {
                        // Dashes the full skillMoveDist along the facing direction.
                        targetPos = self.m_transform.position + targetDir * skillMoveDist;
                        targetPos = NavPathControl.Raycast(self.m_transform.position, targetPos);
                        targetPos = NavPathControl.GetSamplePosition(targetPos, 10f);
                        skillUseInfo.m_movePostion = targetPos;
                        isMove = true;
                    }

                }
            }
            else
            {
                if (skillUseInfo.m_skillInfo.isPositionBy)
                {
                    // For automatic positional skills, the attack point snaps to the target, or to
                    // the caster when there is no target.
                    skillUseInfo.m_attackPostion = (target == null) ? skillUseInfo.m_caster.m_transform.position : skillUseInfo.m_target.m_transform.position;
                    float dist = Vector3.Distance(skillUseInfo.m_attackPostion, self.m_transform.position);

                    targetDir = skillUseInfo.m_attackPostion - self.m_transform.position;
                    targetDir.y = 0;
                    targetDir.Normalize();
                    skillUseInfo.m_dir = targetDir;
                    self.mInfo.dir = targetDir;

                    self.transform.LookAt(self.transform.position + targetDir);

                    if (skillUseInfo.SkillInfo.skillMoveDist > 0)
                    {
                        // When farther than 1 unit, the dash stops one unit short of the attack
                        // point along m_dir; when closer, it goes one unit past it.
                        targetPos = (dist > 1f) ? skillUseInfo.m_attackPostion - skillUseInfo.m_dir : skillUseInfo.m_attackPostion + skillUseInfo.m_dir;
                        targetPos = NavPathControl.Raycast(self.m_transform.position, targetPos);
                        targetPos = NavPathControl.GetSamplePosition(targetPos, 10f);
                        skillUseInfo.m_movePostion = targetPos;
                        isMove = true;
                    }
                    else
                    {
                        targetPos = self.m_transform.position + self.transform.forward * skillMoveDist;
                        targetPos = NavPathControl.Raycast(self.m_transform.position, targetPos);
                        targetPos = NavPathControl.GetSamplePosition(targetPos, 10f);
                        skillUseInfo.m_movePostion = targetPos;
                        isMove = true;
                    }
                }
                else
                {
                    if (skillUseInfo.m_target != null && skillUseInfo.m_target != MainCharacterBase.instance)
                    {
                        targetDir = skillUseInfo.m_target.m_transform.position - self.m_transform.position;
                        targetDir.y = 0;
                        targetDir.Normalize();
                    }
                    else
                    {
                        // With no other target, the direction is the movement input rotated by the
                        // camera's local rotation and flattened. With no input at all, the
                        // character's current forward is used.
                        targetDir = MonoSingleInstanceNoCreate<CameraContrller>.instance.mTransform.localRotation * GameGlobalData.moveControlDir;

                        //物体的正方向 * 摄像机的方向  = 期望方向  只有在没有目标、朝向、方向的情况下进入技能的状态下使用
                        
                        targetDir.y = 0;
                        targetDir.Normalize();

                        if (GameGlobalData.moveControlDir.Equals(Vector3.zero))
                        {
                            targetDir = self.m_transform.forward;
                        }
                    }


                    self.m_transform.LookAt(self.m_transform.position + targetDir);
                    self.mInfo.dir = targetDir;
                    skillUseInfo.m_dir = targetDir;

                    skillMoveDist = skillUseInfo.SkillInfo.skillMoveDist;
                    //战士闪避不需要追击目标
                    if (skillMoveDist > 0 && skillUseInfo.SkillInfo.skillEffectInfo.m_playerSkillType != 0 
                        && target != null && target != MainCharacterBase.instance &&skillUseInfo.m_skillInfo.skillEffectInfo.m_targetMove)
                    {
                        float dist = Vector3.Distance(skillUseInfo.m_target.m_transform.position, self.m_transform.position);
                        var targetRadius = skillUseInfo.SkillInfo.skillMoveDist;
                        if (skillUseInfo.m_target.GetCharacterType() == CharacterType.OtherPlayer)
                        {
                            targetRadius = 2;
                        }
                        else if (skillUseInfo.m_target.GetCharacterType() == CharacterType.Monster)
                        {
                            Monster monster = skillUseInfo.m_target as Monster;
                            targetRadius = monster.m_info.m_baseInfo.m_size + 1.5f;
                            if (skillUseInfo.SkillInfo.hitBackTarget == 1)
                            {
                                dist += skillUseInfo.SkillInfo.hitBackDis; //击退技能需要修改角色移动到目标的距离
                            }
                        }
                        skillMoveDist = dist > targetRadius ? dist - targetRadius : 0.0f;
                    }

                    if (skillMoveDist > 0)
                    {
                        targetPos = self.m_transform.position + targetDir * skillMoveDist;

                        targetPos = NavPathControl.Raycast(self.m_transform.position, targetPos);
                        // This case samples the nav mesh within 5 units; the other cases use 10.
                        targetPos = NavPathControl.GetSamplePosition(targetPos, 5f);
                        skillUseInfo.m_movePostion = targetPos;
                        isMove = true;
                    }
                }

            }

            return isMove;
        }

        void SendSkillMessage(SkillUseInfo skillUseInfo, int type = 1)
        {
            CharacterUnitBase targetCharacterUnit = skillUseInfo.m_caster;

            if (skillUseInfo.m_target != null)
            {
                // A target ID of 0 tells the server there is no target.
                m_msg.targetID = skillUseInfo.m_target.mInfoBase.ID;
            }
            else
            {
                m_msg.targetID = 0;
            }

            Helper.V3ToNetV3(skillUseInfo.m_movePostion, ref m_msgSkillMovePos);
            m_msg.destination = m_msgSkillMovePos;

            Helper.V3ToNetV3(skillUseInfo.m_attackPostion, ref m_msgSkillAttackTargetPos);
            m_msg.fire = m_msgSkillAttackTargetPos;
            // Facing is sent as the caster's world yaw in degrees, taken after CalcSkillMove has
            // turned it.
            m_msg.dircetionY = skillUseInfo.m_caster.m_transform.rotation.eulerAngles.y;
            m_msg.skillID = skillUseInfo.SkillInfo.m_skillId;

            // The skill is locked before the request goes out.
            BaseManager<MainCharacterSkillManager>.Instance.LockSkill(skillUseInfo.SkillInfo.m_skillId, true);

            SingleInstance<TCPConnection>.instance.Send((int)m_msg.msgID, m_msg);
            AudioHelper.PlayRandomSkillCast(MainCharacterBase.instance.mInfo.m_sex);
        }

        void SendHurtMessage(SkillUseInfo skillUseInfo, int count)
        {
            // count is the 1-based hit number and also indexes m_hitDeadEffectType as count - 1,
            // so that list must be at least as long as the highest hit number.
            m_hurtMsg.count.Clear();
            m_hurtMsg.skillID = skillUseInfo.SkillInfo.m_skillId;
            m_hurtMsg.acttackCount = count;

            // The attack position is sent for positional skills and for the final hit of an impact
            // skill; every other hit sends a zero vector.
            if (skillUseInfo.m_skillInfo.isPositionBy || (skillUseInfo.m_skillInfo.skillEffectInfo.m_isImpect && count == skillUseInfo.m_skillInfo.skillEffectInfo.m_hitTimes.Count))
            {
                Helper.V3ToNetV3(skillUseInfo.m_attackPostion, ref m_hurtAttackPos);
                m_hurtMsg.fire = m_hurtAttackPos;
            }
            else
            {
                m_hurtMsg.fire = new ProtoMessage.Vector3();
            }

            var str = "发送伤害对象 = ";
            foreach (var t in skillUseInfo.m_area.m_targets)
            {
                str = str + t.mInfoBase.ID + " | ";
                CountTarget so = new CountTarget();
                so.targetID = t.mInfoBase.ID;
                m_hurtMsg.count.Add(so);
                // Knock-back filter: hitBackTarget 0 never repels, 1 repels only monsters, 2
                // repels monsters and other players, and any other value does not filter. The
                // target is added to the message before this filter, so filtered targets are still
                // reported without a repel.
                if (skillUseInfo.SkillInfo.hitBackTarget == 0)
                    continue;
                else if (skillUseInfo.SkillInfo.hitBackTarget == 1)
                {
                    if (t.GetCharacterType() != CharacterType.Monster)
                        continue;
                }
                else if (skillUseInfo.SkillInfo.hitBackTarget == 2)
                {
                    if (t.GetCharacterType() != CharacterType.Monster && t.GetCharacterType() != CharacterType.OtherPlayer)
                    {
                        continue;
                    }
                }

                if (skillUseInfo.SkillInfo.skillEffectInfo.m_hitDeadEffectType != null && skillUseInfo.SkillInfo.skillEffectInfo.m_hitDeadEffectType.Count > 0)
                {
                    int rep;
                    rep = skillUseInfo.SkillInfo.skillEffectInfo.m_hitDeadEffectType[count - 1];
                    // The repel is added only when this hit's effect type is above 0 and, for
                    // monsters, their own hit effect type is not 0.
                    if (rep > 0)
                    {
                        if (t.GetCharacterType() == CharacterType.Monster)
                        {
                            MonsterInfo mi = t.mInfoBase as MonsterInfo;
                            if (mi.m_baseInfo.m_hitEffectType == 0)
                                continue;

                        }
                        if (skillUseInfo.SkillInfo.hitBackTarget == 1)
                        {
                            if (t.GetCharacterType() != CharacterType.Monster)
                                continue;
                        }
                        PersonRepel repel = new PersonRepel();
                        Vector3 dir = Vector3.zero;
                        Vector3 tpos = Vector3.zero; ;
                        Vector3 cpos = Vector3.zero;
                        // The push direction starts at the attack point for positional skills that
                        // need control, and at the caster otherwise. It is flattened, and a zero
                        // result falls back to the caster's forward.
                        if (skillUseInfo.m_skillInfo.isPositionBy && skillUseInfo.m_skillInfo.needControl)
                        {
                            dir = t.m_transform.position - skillUseInfo.m_attackPostion;
                            tpos = t.m_transform.position;
                            cpos = skillUseInfo.m_attackPostion;
                        }
                        else
                        {
                            dir = t.m_transform.position - skillUseInfo.m_caster.m_transform.position;
                            tpos = t.m_transform.position;
                            cpos = skillUseInfo.m_caster.m_transform.position;

                        }
                        dir.y = 0;
                        if (dir.Equals(Vector3.zero))
                        {
                            dir = skillUseInfo.m_caster.transform.forward;
                            tpos = t.m_transform.position;
                            cpos = skillUseInfo.m_caster.m_transform.position;
                        }


                        dir.Normalize();

                        // The target is pushed hitBackDis along that direction, cut by a nav-mesh
                        // raycast and sampled within 5 units.
                        var pos = t.m_transform.position + dir * skillUseInfo.SkillInfo.hitBackDis; //击退距离

                        pos = NavPathControl.Raycast(t.m_transform.position, pos);
                        pos = NavPathControl.GetSamplePosition(pos, 5f);


                        ProtoMessage.Vector3 targetPos = new ProtoMessage.Vector3();

                        Helper.V3ToNetV3(pos, ref targetPos);



                        repel.destination = targetPos;
                        // Vector3.Angle gives an unsigned angle between 0 and 180 degrees from
                        // world forward, so left and right pushes at the same angle send the same
                        // value.
                        repel.dircetionY = Vector3.Angle(dir, Vector3.forward);
                        so.repel = repel;
                    }
                }
            }

            if (!GameGlobalData.SINGLE_MODE)
            {
                SingleInstance<TCPConnection>.instance.Send((int)m_hurtMsg.msgID, m_hurtMsg);
            }
            else
            {
                // In single mode the hurt request is raised as a local event instead of going to
                // the server.
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SM_MainCharacter_Hurt_Request, m_hurtMsg);
            }
        }
    }

}
