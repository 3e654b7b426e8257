/*
 * Drives client-side behaviour for the robots listed by RobotInfoManager. Each Think call walks
 * every robot, picks or drops a monster target, and then sends an attack, a step toward the target
 * or a step toward a spot near the main character. Robot state is an integer on RobotEntity: 0
 * waits near the main character, 1 walks to an offset spot, 2 chases a monster, and 3 is set while
 * a skill animation runs; robots in state 4 are also skipped. Moves go through one preallocated
 * ModifyRequest per robot index, and hits are reported through one shared hurt message.
 */
using System.Collections.Generic;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public class RobotControlHelper : BaseManager<RobotControlHelper>
    {
        public bool isRunning = false;

        /// <summary>
        /// Four reusable move requests, indexed by a robot's position in RobotList. Robots at index
        /// 4 or higher get no move messages, because SendRobotMoveMessage rejects their index.
        /// </summary>
        private List<ModifyRequest> modifyRequestList;

        public override void Init()
        {
            hurtMsg = new ReqCountHurtResultMessage();

            modifyRequestList = new List<ModifyRequest>();
            for (int i = 0; i < 4; i++)
            {
                var item = new ModifyRequest();
                item = new ModifyRequest();
                item.absInfos = new AbsInfo();
                item.absInfos.direction = new ProtoMessage.Vector3();
                item.absInfos.position = new ProtoMessage.Vector3();
                item.absInfos.targetPosition = new ProtoMessage.Vector3();

                modifyRequestList.Add(item);
            }
        }

        public override void Free()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Shared by every delayed hit callback; each callback clears and refills it before
        /// sending.
        /// </summary>
        private ReqCountHurtResultMessage hurtMsg;

        /// <summary>
        /// One decision tick for all robots. Each robot's position is taken at the main character's
        /// height, so height differences do not count in the follow distance.
        /// </summary>
        public void Think()
        {
            var robotList = BaseManager<RobotInfoManager>.instance.RobotList;

            Vector3 mainPos = MainCharacterBase.instance.transform.position;

            for (int i = 0; i < robotList.Count; i++)
            {
                OtherPlayer robot = robotList[i].targetPlayer;
                if (robot == null)
                {
                    continue;
                }

                Vector3 robotPos = robot.transform.position;
                robotPos.y = MainCharacterBase.instance.transform.position.y;

                // Distance from the robot to its current goal spot, which is the main character
                // position plus the robot's offset.
                float dis = Vector3.Distance(robotPos, mainPos + robotList[i].offsetToMainCharacter);

                List<Monster> nearMonster = new List<Monster>();

                // Robots in state 3 or 4 are left alone this tick.
                if (robotList[i].CurState == 4 || robotList[i].CurState == 3)
                {
                    continue;
                }

                // A missing or dead target starts a search within 20 units, and a random monster
                // from the result becomes the target with state 2. When nothing is near, a chasing
                // robot falls back to state 0.
                if (robotList[i].targetMonster == null || robotList[i].targetMonster.GetState() == CharacterStateType.DEAD_STATE)
                {
                    nearMonster = BaseManager<CharacterManager>.instance.GetMonsterListByDis(robotPos, 20.0f);
                    if (nearMonster.Count != 0)
                    {
                        robotList[i].CurState = 2;
                        int tartIndex = UnityEngine.Random.Range(0, nearMonster.Count);
                        robotList[i].targetMonster = nearMonster[tartIndex];
                    }

                    if (nearMonster.Count == 0 && robotList[i].CurState == 2)
                    {
                        robotList[i].CurState = 0;
                    }
                }

                if (robotList[i].CurState == 2 && robotList[i].targetMonster != null &&
                    robotList[i].targetMonster.GetState() != CharacterStateType.DEAD_STATE)
                {
                    Vector3 targetPos = robotList[i].targetMonster.transform.position;
                    targetPos.y = robot.transform.position.y;

                    // AttackDist is the range of the skill that TakeSkillId hands out next, so the
                    // range check and the attack use the same skill.
                    if (Vector3.Distance(targetPos, robot.transform.position) <= robotList[i].AttackDist)
                    {
                        AttackMonster(robotList[i], robotList[i].targetMonster);
                    }
                    else
                    {
                        Vector3 vec = robotList[i].targetMonster.transform.position - robotPos;
                        vec.y = 0;
                        vec.Normalize();

                        // Each tick moves a robot at most speed * 0.45 units. Example: speed 5
                        // puts the destination 2.25 units along the flattened direction.
                        Vector3 desPos = robot.m_info.Speed * vec * 0.45f + robotPos;
                        SendRobotMoveMessage(robot, desPos, i);
                    }
                }
                else
                {
                    if (robotList[i].CurState == 1)
                    {
                        // A following robot keeps stepping toward its offset spot, snapped to the
                        // navigation mesh within 2 units, until it is within robotDistMin. It then
                        // returns to waiting with a zero offset and new random thresholds.
                        if (dis >= robotList[i].robotDistMin)
                        {
                            Vector3 vec = ((mainPos + robotList[i].offsetToMainCharacter) - robotPos).normalized;

                            Vector3 desPos = robot.m_info.Speed * vec * 0.45f + robotPos;
                            desPos = NavPathControl.GetSamplePosition(desPos, 2);

                            SendRobotMoveMessage(robot, desPos, i);
                        }
                        else
                        {
                            robotList[i].CurState = 0;
                            robotList[i].offsetToMainCharacter = Vector3.zero;
                            robotList[i].RandomDist();
                        }
                    }

                    if (robotList[i].CurState == 0)
                    {
                        // A waiting robot starts following only once the main character is
                        // robotDistMax away. It then picks a random direction and a spot 2 units
                        // from the main character.
                        if (dis >= robotList[i].robotDistMax)
                        {
                            float angle = Random.Range(0, 360.0f);
                            Quaternion rotationY = Quaternion.AngleAxis(angle, Vector3.up);
                            Vector3 dir = rotationY * Vector3.forward;

                            robotList[i].offsetToMainCharacter = dir * 2f;
                            robotList[i].CurState = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends one skill use and schedules the hit reports. State 3 is set first so Think leaves
        /// this robot alone until the delayed action after animationTime puts it back to 2.
        /// </summary>
        private void AttackMonster(RobotEntity robot, MessageCharacter monster)
        {
            robot.CurState = 3;

            var skillData = robot.TakeSkillId();

            SkillDef skillDef = SkillDefManager.instance.GetDataByID(skillData.skillID, skillData.level);

            ReqUseSkillMessage robotAttackRequest = new ReqUseSkillMessage();
            robotAttackRequest.skillID = skillData.skillID;

            Vector3 dir = (monster.transform.position - robot.targetPlayer.transform.position).normalized;
            // The heading is the signed angle around world up from world forward. Example: a
            // monster straight along +x gives 90.
            float dircetionY = Vector3.SignedAngle(Vector3.forward, dir, Vector3.up);
            robotAttackRequest.dircetionY = dircetionY;
            robotAttackRequest.robotId = robot.robotInfo.id;
            robotAttackRequest.targetID = monster.mInfoBase.ID;

            TCPConnection.instance.Send(robotAttackRequest.msgID, robotAttackRequest);

            int hurtCount = 1;
            foreach (float time in skillDef.skillEffectInfo.m_hitTimes)
            {
                // The postfix increment gives each scheduled hit its own number starting at 1. The
                // local copy is needed because the lambda would otherwise read the variable's
                // final value.
                int count = hurtCount ++;
                Helper.AddDelayAction(time, () =>
                {
                    hurtMsg.count.Clear();
                    hurtMsg.skillID = skillData.skillID;
                    hurtMsg.acttackCount = count;
                    hurtMsg.fire = new ProtoMessage.Vector3();
                    hurtMsg.robotId = robot.robotInfo.id;
                    CountTarget cnt = new CountTarget();
                    cnt.targetID = monster.mInfoBase.ID;
                    hurtMsg.count.Add(cnt);
                    TCPConnection.instance.Send(hurtMsg.msgID, hurtMsg);
                });
            }

            Helper.AddDelayAction(skillDef.animationTime, () =>
            {
                robot.CurState = 2;
            });
        }

        private void SendRobotUseSkillMessage(long robotId, int skillId, long targetId, float dirY, Vector3 destination, Vector3 fire)
        {
        }

        private void SendRobotUsePreSkillMessage(long robotId, int skillId, Vector3 fire)
        {
        }

        private void SendCountHurtResultMessage()
        {
        }

        /// <summary>
        /// Fills the robot's reusable request with its current position, y rotation and
        /// destination, then sends it. A null player or an index outside the four preallocated
        /// requests is ignored.
        /// </summary>
        private void SendRobotMoveMessage(OtherPlayer player, Vector3 targetPos, int index)
        {
            if (player == null || index < 0 || index >= modifyRequestList.Count)
            {
                return;
            }

            modifyRequestList[index].absInfos.position.x = player.transform.position.x;
            modifyRequestList[index].absInfos.position.y = player.transform.position.y;
            modifyRequestList[index].absInfos.position.z = player.transform.position.z;
            modifyRequestList[index].absInfos.direction.y = player.transform.rotation.eulerAngles.y;
            modifyRequestList[index].absInfos.targetPosition.x = targetPos.x;
            modifyRequestList[index].absInfos.targetPosition.y = targetPos.y;
            modifyRequestList[index].absInfos.targetPosition.z = targetPos.z;
            modifyRequestList[index].robotId = player.m_info.id;

            TCPConnection.instance.Send(MID.ModifyReq, modifyRequestList[index]);
        }
    }
}
