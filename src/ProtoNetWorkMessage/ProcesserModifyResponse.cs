/*
 * Applies a server position update to one character. The main character's id moves it through
 * MoveToNow; any other player id is looked up in the character manager, and that character's
 * transform position is set directly.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserModifyResponse : ProcesserBase<ModifyResponse,ProcesserModifyResponse>
    {

        public const Int32 ID = 214002;
        public override void process()
        {
            if (m_ProtoObj.playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.MoveToNow(Helper.NetV3ToV3(m_ProtoObj.position));
            }
            else
            {
                MessageCharacter character= BaseManager<CharacterManager>.instance.GetCharacter(m_ProtoObj.playerId);
                // Ids with no loaded character are ignored, so updates for players this client
                // does not hold are dropped without error.
                if (character != null)
                {
                    character.m_transform.position = Helper.NetV3ToV3(m_ProtoObj.position);
                }
            }
        }

    }
}
