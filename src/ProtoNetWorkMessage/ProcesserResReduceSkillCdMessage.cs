/*
 * Applies cooldown reductions from the server to the main character's skills, one entry per skill
 * in the message.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util;
using Util.DebugTools;
using Game;

/// <summary>
/// 减少技能CD
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResReduceSkillCdMessage : ProcesserBase<ResReduceSkillCdMessage, ProcesserResReduceSkillCdMessage>
    {
        public const int ID = 215018;

        public ProcesserResReduceSkillCdMessage() { }

        //必须重写
        public override void process()
        {
            foreach (SkillCdSubInfo cdInfo in m_ProtoObj.skillInfo)
            {
                // Each skill is unlocked before its cooldown is set from loseCDTime. The cooling
                // handler uses the same two steps for the main character.
                MainCharacterSkillManager.instance.LockSkill(cdInfo.skillID, false);
                MainCharacterSkillManager.instance.SkillCastCD(cdInfo.skillID, cdInfo.loseCDTime);
            }


        }
    }
}
