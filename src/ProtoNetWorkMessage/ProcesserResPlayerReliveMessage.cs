/*
 * Applies a relive notice. The target's HP is set from reliveInfo when the character manager knows
 * the id. When the target is the main character, its revive count is updated and
 * MainCharacterHPChange is raised.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using UnityEngine;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPlayerReliveMessage : ProcesserBase<ResPlayerReliveMessage, ProcesserResPlayerReliveMessage>
    {
        public const Int32 ID = 205104;
        public override void process()
        {
            CharacterUnitBase info = null;
          
            info = BaseManager<CharacterManager>.instance.GetBaseCharacter(m_ProtoObj.reliveInfo.targetID);
            
            // Unknown targets skip the HP write, but the main-character check below still runs.
            if (info != null)
            {
                info.mInfoBase.HP = m_ProtoObj.reliveInfo.hp;
            }
            // Compares against mInfo.id, so the event fires for the main character even when the
            // HP write above found no character.
            if (m_ProtoObj.reliveInfo.targetID == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_reviveCount= m_ProtoObj.reliveInfo.alreadySesurrectionCount;
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterHPChange);
            }


        }


    }
   
}
