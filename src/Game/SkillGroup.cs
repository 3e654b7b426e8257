/*
 * Holds the skills of one slot. A single skill has one entry. A combo is a chain built by
 * following m_nextID from definition to definition, with each step wrapped in its own Skill. For a
 * single skill, the indexer, GetSkill and Length treat the group as one entry and ignore the index
 * passed in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Util;

namespace Game
{
    /// <summary>
    /// 一组技能，如果为组合技能使用m_nextID来连接
    /// </summary>
    [System.Serializable]
    public class SkillGroup
    {
        public SkillGroup(SkillDef def)
        {
            // A null definition leaves the list empty, and GetSkill then returns null.
            if (def == null)
            {
                return;
            }
            Skill skill = new Skill();
            skill.SetInfo(def.m_id);
            m_skillList.Add(skill);
            if (def.m_nextID == 0)
            {
                m_type = SkillType.Single_Skill;
            }
            else
            {
                m_type = SkillType.Combo_Skill;
            }
            // The chain ends at the first definition whose m_nextID is 0. Example: ids 101 → 102 →
            // 103, with 103 pointing to 0, give three entries in that order.
            while (def.m_nextID != 0)
            {
                def = SkillDefManager.instance.GetDataByID(def.m_nextID);
                skill = new Skill();
                skill.SetInfo(def.m_id);
                m_skillList.Add(skill);
            }
        }

        SkillType m_type;
        private List<Skill> m_skillList = new List<Skill>();

        public SkillType mSkillType
        {
            get
            {
                return m_type;
            }
        }

        public SkillDef this[int index]
        {
            get
            {
                if (m_type == SkillType.Single_Skill)
                {
                    return m_skillList[0].Info;
                }
                // For combos the index must lie between 0 and Length − 1.
                return m_skillList[index].Info;
            }
        }

        public Skill GetSkill(int _index)
        {
            if (m_skillList.Count == 0)
                return null;

            if (m_type == SkillType.Single_Skill)
            {
                return m_skillList[0];
            }
            return m_skillList[_index];
        }

        public int Length
        {
            get
            {
                if (m_type == SkillType.Single_Skill)
                {
                    return 1;
                }
                return m_skillList.Count;
            }
        }
    }
}
