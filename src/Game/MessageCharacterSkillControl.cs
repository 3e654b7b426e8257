/*
 * Drives skills for a MessageCharacter: UseSkillBySkillUseInfo switches it into the skill state,
 * and EndSkill returns every SkillHitInfo in the list given by SetHitInfoList to ClassPool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util.Pool;
using ProtoMessage;
using Util;

namespace Game
{
    //玩家技能,怪物技能
    public class MessageCharacterSkillControl : ICharacterSkillControl
    {
        private MessageCharacter m_character;
        private int m_usedSkillID;
        /// <summary>
        /// Pooled hit records, held until EndSkill recycles them.
        /// </summary>
        private List<SkillHitInfo> m_infoList;
        private SkillDef m_def;
        public int m_skillCount;
        public MessageCharacterSkillControl()
        {
        }

        public void Init(MessageCharacter character) 
        {
            m_character = character;
        }
        public void UnInit()
        {
            
        }
        public void ResetInfo()
        {
            
        }
        public void EndSkill()
        {
            // SetHitInfoList must have supplied the list first; the list is stored by reference,
            // so clearing it here empties it for the caller as well.
            for (int i = m_infoList.Count, count = 0; count < i; count++)
            {
                ClassPool<SkillHitInfo>.Recycle(m_infoList[count]);
            }
            m_infoList.Clear();
        }

        public SkillDef GetCurSkill()
        {
            return m_def;
        }

        public SkillDef GetNextSkill()
        {
            return m_def;
        }
        
        public void StartSkill()
        {
        }
        
        public void Update()
        {
        }


        public void UseSkillBySkillUseInfo(SkillUseInfo info)
        {
            // A mounted character is dismounted through OtherPlayer's mesh control and set to idle
            // first, so the skill state starts from an unmounted idle character.
            if(m_character.meshControl.IsMountNow)
            {
                OtherPlayer player = m_character as OtherPlayer;
                player.meshControl.MountDown();
                m_character.ChangeState(CharacterStateType.IDLE_STATE);
            }
            m_character.ChangeState(CharacterStateType.SKILL_STATE, info);
        }

        public void UseSkill(int ID, SkillIndicatorType type, Vector3 v)
        {
            
        }
        
        
        public void SetHitInfoList(List<SkillHitInfo> infoList)
        {
            m_infoList = infoList;
        }
    }
}
