/*
 * Holds the robot list built from server robot info, plus the per-robot state that
 * RobotControlHelper reads and changes on each tick. RobotEntity keeps the follow thresholds, the
 * current target, the offset and a round-robin skill cursor.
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
    public sealed class RobotEntity
    {
        public int CurState = 0;

        public ProtoMessage.RobotInfo robotInfo;
        private int curSkillIndex = 0;

        public Vector3 offsetToMainCharacter;

        public float robotDistMax = 8f;
        public float robotDistMin = 3f;

        public MessageCharacter targetMonster;

        public RobotEntity(ProtoMessage.RobotInfo info)
        {
            robotInfo = info;
            RandomDist();
            curSkillIndex = 0;
        }

        /// <summary>
        /// Rerolls the thresholds: robotDistMin falls between 2.7 and 3.3, and robotDistMax between
        /// 4 and 8.
        /// </summary>
        public void RandomDist()
        {
            robotDistMin = UnityEngine.Random.Range(0.9f, 1.1f) * 3.0f;
            robotDistMax = UnityEngine.Random.Range(1.0f, 2.0f) * 4.0f;
        }

        /// <summary>
        /// Looked up from CharacterManager on every access; null when the id is missing or the
        /// character is not an OtherPlayer.
        /// </summary>
        public OtherPlayer targetPlayer
        {
            get
            {
                return BaseManager<CharacterManager>.instance.GetCharacter(robotInfo.id) as OtherPlayer;
            }
        }

        public float AttackDist
        {
            get
            {
                SkillDef skillDef = SkillDefManager.instance.GetDataByID(robotInfo.skill[curSkillIndex].skillID,robotInfo.skill[curSkillIndex].level);
                return skillDef.attackRangeMax;
            }
        }

        /// <summary>
        /// Returns the current skill and advances the cursor round-robin; with three skills the
        /// order is 0, 1, 2, 0. Assumes at least one skill.
        /// </summary>
        public SkillInfo TakeSkillId()
        {
            SkillInfo info = robotInfo.skill[curSkillIndex];
            curSkillIndex = (curSkillIndex + 1) % robotInfo.skill.Count;
            return info;
        }
    }

    public class RobotInfoManager : BaseManager<RobotInfoManager>
    {
        public List<RobotEntity> RobotList
        {
            get;
            private set;
        }

        public override void Init()
        {
            RobotList = new List<RobotEntity>();
        }

        public override void Free()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Replaces the whole list, so state, targets and skill cursors start over for every robot.
        /// </summary>
        public void ReceiveRobotInfoList(List<ProtoMessage.RobotInfo> infoList)
        {
            RobotList.Clear();

            foreach (var item in infoList)
            {
                RobotList.Add(new RobotEntity(item));
            }
        }
    }
}
