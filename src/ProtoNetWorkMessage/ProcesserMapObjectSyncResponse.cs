/*
 * Applies a movement sync from the server to a character on the map. Messages about the main
 * character are ignored, as are ids with no character or with an inactive game object. Otherwise
 * the character moves by the message.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;

namespace ProtoNetWorkMessage
{
    public class ProcesserMapObjectSyncResponse : ProcesserBase<MapObjectSyncResponse, ProcesserMapObjectSyncResponse>
    {
        public const int ID = 214008;

        public override void process()
        {
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == m_ProtoObj.id)
                return;
            MessageCharacter messageCharacter = BaseManager<CharacterManager>.instance.GetCharacter(m_ProtoObj.id);
            if (messageCharacter != null && messageCharacter.gameObject.activeSelf)
                messageCharacter.MoveByMessage(m_ProtoObj);
        }
    }
}
