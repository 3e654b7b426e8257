/*
 * Applies a new PK name color to the character the message names and refreshes that character's
 * HUD so the color shows. The main character is matched by id, and anyone else is looked up
 * through CharacterManager.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPkNameColorChangeMessage : ProcesserBase<ResPkNameColorChangeMessage, ProcesserResPkNameColorChangeMessage>
    {
        public const int ID = 215020;

        public override void process()
        {
            if(m_ProtoObj.personId==MainCharacterBase.instance.mInfo.id)
            {
                MainCharacterBase.instance.mInfo.NameColor = m_ProtoObj.nameColor;

                MainCharacterBase.instance.PlayHUD(HUDShowMode.NoChange);

                GameEventManager.Instance.OnEvent(GameEventEnum.OnNameColorChange, m_ProtoObj.personId);
            }
            else
            {
                // A player that CharacterManager does not return gets no update, but the
                // OnNameColorChange event below is still raised for that personId.
                OtherPlayer otherPlayer = CharacterManager.instance.GetPlayer(m_ProtoObj.personId);
                if (otherPlayer != null)
                {
                    otherPlayer.m_info.NameColor = m_ProtoObj.nameColor;

                    otherPlayer.PlayHUD(HUDShowMode.NoChange);

                }
                GameEventManager.Instance.OnEvent(GameEventEnum.OnNameColorChange, m_ProtoObj.personId);
            }
        }
    }
}
