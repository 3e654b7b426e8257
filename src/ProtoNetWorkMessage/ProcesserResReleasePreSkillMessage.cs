/*
 * Starts a monster's pre-skill from a server notice. The attacker id is used to find the
 * character, and a missing one is logged and dropped. Only characters typed as monsters that also
 * cast to Monster receive the pre-skill data.
 */
using Util.Network.NetWorkMessage;
using Util;
using Game;
using ProtoMessage;
using UnityEngine;

/// <summary>
/// 释放了技能预处理通知
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResReleasePreSkillMessage : ProcesserBase<ResReleasePreSkillMessage, ProcesserResReleasePreSkillMessage>
    {
        public const int ID = 215009;

        public ProcesserResReleasePreSkillMessage() { }

        public override void process()
        {
            CharacterUnitBase pBaseCharacter = Util.BaseManager<CharacterManager>.instance.GetBaseCharacter(m_ProtoObj.preSkill.attackId);
            // Characters not found by the character manager are logged with the attacker id and
            // then ignored.
            if (pBaseCharacter == null)
            {
                Debug.Log("ResReleasePreSkillMessage 找不到 m_ProtoObj.preSkill.attackId " + m_ProtoObj.preSkill.attackId);
                return;
            }
            if (pBaseCharacter.GetCharacterType() == CharacterType.Monster)
            {
                // The as cast gives null when the unit is not a Monster instance, so such a unit
                // is skipped without a log.
                Monster pMonster = pBaseCharacter as Monster;
                if (pMonster != null)
                {
                    pMonster.PreSkillUse(m_ProtoObj.preSkill);
                }
            }
        }
    }
}
