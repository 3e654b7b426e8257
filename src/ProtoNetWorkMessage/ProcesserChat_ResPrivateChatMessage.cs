/*
 * Hands the chats of a private-chat reply to ChatInfoManager, then raises Chat_ResFriendChat and
 * plays a one-shot sound.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;


namespace ProtoNetWorkMessage 
{
    public class ProcesserChat_ResPrivateChatMessage : ProcesserBase<Chat_ResPrivateChatMessage, ProcesserChat_ResPrivateChatMessage>
    {
        public const int ID = 240004;

        public ProcesserChat_ResPrivateChatMessage()
        {

        }

        public override void process()
        {
            // Storing first means any Chat_ResFriendChat listener that reads ChatInfoManager
            // already sees these chats; the false argument is passed as it stands.
            BaseManager<ChatInfoManager>.instance.ReceiveFriendChat(m_ProtoObj.chats, false);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Chat_ResFriendChat);
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.好友信息);
        }


     }
}
