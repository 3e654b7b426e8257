/*
 * Applies a batch of buff updates to the characters they name. It then raises at most one event
 * for the main character and at most one for the selected character. The two flags only record
 * whether any entry touched those characters, so five buffs on the main player in one message
 * still fire a single event.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// BUFF状态变更
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResBuffChangeMessage : ProcesserBase<ResBuffChangeMessage, ProcesserResBuffChangeMessage>
    {
        public const int ID = 215106;

        public ProcesserResBuffChangeMessage() { }

        public override void process()
        {
            // These flags are collected across the whole loop, so each event fires once per
            // message and only after every buff has been applied.
            bool inMainPlayer = false;
            bool inSelectPlayer = false;
            for (int i = 0; i < m_ProtoObj.buffInfo.Count; i++)
            {
                BuffInfo pBuffInfo = m_ProtoObj.buffInfo[i];

                CharacterUnitBase pObject = Util.BaseManager<CharacterManager>.instance.GetBaseCharacter(pBuffInfo.personId);
                // Entries for characters that are not found are skipped but still count toward the
                // flags below.
                if (pObject != null)
                {
                    pObject.OnUpdateBuff(pBuffInfo);
                }

                if (pBuffInfo.personId == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    inMainPlayer = true;
                }
                // The selected character may be null, in which case no entry can set this flag.
                if (GameGlobalData.instance.SelectCharacter != null && GameGlobalData.instance.SelectCharacter.mInfoBase.ID == pBuffInfo.personId)
                {
                    inSelectPlayer = true;
                }
            }
            if (inMainPlayer)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MainCharacterBuffUpdate);
            }
            if(inSelectPlayer)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.SelectCharacterBuffUpdate);
            }
        }
    }
}
