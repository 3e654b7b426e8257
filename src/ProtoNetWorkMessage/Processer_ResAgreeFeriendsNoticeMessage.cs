/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:47:48
/// Description:有玩家与我同意好友时
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using System.Collections.Generic;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResAgreeFeriendsNoticeMessage
    /// 有玩家与我同意好友时
    /// </summary>
    public class Processer_ResAgreeFeriendsNoticeMessage : Util.Network.NetWorkMessage.ProcesserBase<ResAgreeFeriendsNoticeMessage, Processer_ResAgreeFeriendsNoticeMessage>
    {
        /// <summary>
        /// Message number for the notice that a player accepted friendship; it is 2500027, outside
        /// the guild range.
        /// </summary>
        public const int ID = 2500027;

        public Processer_ResAgreeFeriendsNoticeMessage()
        {

        }

        public override void process()
        {
            // 构建本地聊天信息
            string targetChatID = string.Empty;
            // Text for the local chat line, taken from the language table.
            string friendApplySucceed = Helper.GetLanguage(50010539);
            // Builds a chat entry from the friend to the local player. Only on true does the
            // record get built, with targetChatID holding the out value. targetPlayer must be
            // non-null, or this line throws.
            if (ChatHelper.FriendChatToJson(this.m_ProtoObj.targetPlayer.playerId, MainCharacterBase.instance.mInfo.id, friendApplySucceed, ChatHelper.GenerateChatJsonByFriendItem(this.m_ProtoObj.targetPlayer), out targetChatID))
            {
                // Wraps that chat id in a PrivateChatInfo shaped like a received message.
                var infoTarget = new ProtoMessage.PrivateChatInfo();              
                infoTarget.chats = targetChatID;
                infoTarget.sender = new ProtoMessage.PersonInfo();
                infoTarget.receive = new ProtoMessage.PersonInfo();
                // The friend is the sender and the local player the receiver, so the line appears
                // as coming from the new friend.
                infoTarget.sender.id = this.m_ProtoObj.targetPlayer.playerId;
                infoTarget.receive.id = MainCharacterBase.instance.mInfo.id;
                // 本地聊天信息入库
                ChatInfoManager.instance.ReceiveFriendChat(new List<ProtoMessage.PrivateChatInfo>() { infoTarget }, true);         

                // 刷新聊天界面，不管界面是否打开
                GameEventManager.Instance.OnEvent(GameEventEnum.Chat_ResFriendChat);
                // The sound plays only when the chat record was built.
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.好友信息);
            }

            // 界面通知，用于按钮红点上升
            if (!UIFrameWork.UIManager.Instance.IsShowPanel("ui_friend_panel"))
            {
                GameEventManager.instance.OnEvent(GameEventEnum.Friend_Contact_Add);
            }
        }
    }
}
