/*
 * Routes a skill cooldown message by its use type. Type 1 goes to a pet found by person id, and
 * any other value goes to the main character's skill manager. A pet is updated only if the pet
 * manager lists it and the character manager can return it.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util;
using Util.DebugTools;
using Game;
using UnityEngine;
/// <summary>
/// 技能CD
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResSkillCoolingMessage : ProcesserBase<ResSkillCoolingMessage, ProcesserResSkillCoolingMessage>
    {
        public const int ID = 215101;

        public ProcesserResSkillCoolingMessage() { }

        //必须重写
        public override void process()
        {
            // Only the value 1 is routed to pets; 0, 2 or any other value falls through to the
            // main character branch.
            if (m_ProtoObj.useType == 1)
            {
                if (Util.BaseManager<PetManager>.Instance.HasPet(m_ProtoObj.personId))
                {
                    Pet pPet = Util.BaseManager<CharacterManager>.instance.GetPet(m_ProtoObj.personId);

                    // A pet known to the pet manager but not returned by the character manager is
                    // logged by id and skipped.
                    if (pPet == null)
                    {
                        Debug.Log("没有找到目标id：" + m_ProtoObj.personId);
                        return;
                    }
                    pPet.mInfoBase.petInfo.CoolingSkill(m_ProtoObj);
                }
            }
            else
            {
                // The skill is unlocked first, and then its cooldown starts with the time left
                // given in the message.
                MainCharacterSkillManager.Instance.LockSkill(m_ProtoObj.skillId, false);
                MainCharacterSkillManager.Instance.SkillCastCD(m_ProtoObj.skillId, m_ProtoObj.loseCDTime);
            }

        }
    }
}
