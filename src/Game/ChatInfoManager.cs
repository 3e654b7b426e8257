/*
 * Keeps the client-side record of private chats. Outgoing messages are checked, serialized through
 * ChatHelper.FriendChatToJson and sent over the TCP connection. Incoming PrivateChatInfo lists are
 * decoded into per-conversation message lists keyed by the other player's id. Sending also keeps
 * up to ten recent distinct texts for reuse, and receiving counts the main character's own
 * messages so that a non-friend can be suggested as a friend after enough of them. Init must run
 * before any other member, since it creates the dictionary, the history list and the reused
 * request message.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using UI;
using Util;
using Util.SingleInstance;
using Util.Network;

namespace Game
{
    public class ChatInfoManager : BaseManager<ChatInfoManager>
    {
        // 最近发送最多保存的数量
        private const int RECENT_TEXT_SEND_MAX = 10;
        // 消息发给好友的通知
        private Dictionary<Int64, ChatMessageListData> dicFriendsContent;
        private List<HistoryPrivateChat> recentTextSend;
        /// <summary>
        /// One request object is reused for every send; only its chats field is overwritten each
        /// time.
        /// </summary>
        Chat_ReqPrivateChatMessage msgBundle;

        public ChatInfoManager()
        {
        }

        /// <summary>
        /// 主角发送好友消息
        /// </summary>
        /// <param name="content">自定义内容</param>
        /// <param name="itemList">物品id列表</param>
        public void RequestSendFriendChat(string content,string json, Int64 targetPlayerId, string voice = "", List<Int64> itemList = null)
        {
            // 防止直接点对联系人聊天
            FriendItem friend = BaseManager<FriendInfoManager>.instance.GetPerson(targetPlayerId);
            if (friend != null && !friend.targetItem.online_state&& !BaseManager<FriendInfoManager>.Instance.IsMainContact(targetPlayerId))
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010560));
                return;
            }

            if (string.IsNullOrWhiteSpace(content))
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010561));
                return;
            }

            string chat;
            if (ChatHelper.FriendChatToJson(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id, targetPlayerId,
                content, json, out chat, voice,itemList))
            {
                // Only text messages without voice enter the recent list, and a text already
                // present is not added again.
                if(!string.IsNullOrEmpty(content) && string.IsNullOrEmpty(voice))
                {
                    bool isExit = false;
                    foreach (var item in recentTextSend)
                    {
                        if (item.content.Equals(content))
                        {
                            isExit = true;
                            break;
                        }
                    }
                    if(!isExit)
                    {
                        HistoryPrivateChat his = new HistoryPrivateChat();
                        his.content = content;
                        his.chat = chat;
                        // 如果此消息通过物品链接发送，则boardContent与content不会一模一样，里面是物品链接中的物品名称
                        if(itemList != null)
                        {
                            // An item missing from the bag leaves its slot null, which
                            // string.Format prints as empty text; the colored names fill the
                            // placeholders, so "take {0}" becomes "take
                            // <color=#...>[Sword]</color>".
                            string[] itemArray = new string[itemList.Count];
                            for(int i = 0; i < itemList.Count;i++)
                            {
                                Item bagItem = BaseManager<ItemBagPack>.instance.FindItem(itemList[i]);
                                if (bagItem != null)
                                {
                                    UnityEngine.Color color = ItemBagPack.GetItemQualityColor(bagItem.m_defInfo.m_quality);
                                    string col = UITools.ColorToInt(color);
                                    itemArray[i] = string.Format("<color=#{0}>[{1}]</color>",
                                        col, bagItem.m_defInfo.m_name);
                                }
                            }
                            // Falls back to the typed text if the content braces do not match the item
                            // count.
                            try
                            {
                                his.boardContent = string.Format(content, itemArray as object[]);
                            }
                            catch (FormatException)
                            {
                                his.boardContent = content;
                            }
                        }
                        else
                        {
                            his.boardContent = his.content;
                        }
                        recentTextSend.Add(his);
                    }
                    // Removes the oldest entry once the list exceeds ten; because it runs after
                    // each single add, the count never stays above ten.
                    if (recentTextSend.Count > RECENT_TEXT_SEND_MAX)
                    {
                        recentTextSend.RemoveAt(0);
                    }
                }
                // Sent whether or not the text was already in the recent list.
                msgBundle.chats = chat;
                SingleInstance<TCPConnection>.instance.Send(msgBundle.msgID, msgBundle);
            }
        }

        /// <summary>
        /// local marks messages created on this client; each is stamped just after the newest
        /// cached message of its conversation.
        /// </summary>
        public void ReceiveFriendChat(List<PrivateChatInfo> chatInfoList,bool local = false)
        {
            foreach (PrivateChatInfo privateChat in chatInfoList)
            {
                // 可能针对主角存储，也可能针对自己存储
                Int64 targetPlayerId = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == privateChat.sender.id ? privateChat.receive.id : privateChat.sender.id;
                if (!dicFriendsContent.ContainsKey(targetPlayerId))
                {
                    dicFriendsContent.Add(targetPlayerId, new ChatMessageListData());
                }
                ChatBase.MessageData item;
                if (ChatHelper.FriendChatFromJson(privateChat, out item))
                {
                    // 相当于本地缓存
                    ChatMessageListData targetContent = dicFriendsContent[targetPlayerId];

                    // targetPlayerId is filled only once, from the first message decoded for the
                    // conversation; later messages leave it as is.
                    if (targetContent.targetPlayerId == 0)
                    {
                        // 如果发送者不是主角
                        if (privateChat.sender.id != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                        {
                            dicFriendsContent[targetPlayerId].targetPlayerId = privateChat.sender.id;
                        }
                        // 如果发送者是主角
                        else if(privateChat.receive != null)
                        {
                            dicFriendsContent[targetPlayerId].targetPlayerId = privateChat.receive.id;
                        }
                    }

                    // 如果发送者是主角
                    if (privateChat.sender.id == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                    {
                        targetContent.chatCountBySelf++;
                    }

                    // After sorting, the local item takes the last element's time plus one, e.g.
                    // last time 1700 gives 1701.
                    if (local && targetContent.listMessage.Count > 0)
                    {
                        targetContent.listMessage.Sort();
                        item.time = targetContent.listMessage[targetContent.listMessage.Count - 1].time + 1;
                    }
                    // 新增消息到缓存列表中
                    targetContent.listMessage.Add(item);

                    // After CHAT_FRIEND_SUGGEST_MAX own messages the counter resets to zero
                    // whether or not a tip was shown, so a non-friend gets the add-friend prompt
                    // once per that many messages.
                    if (targetContent.chatCountBySelf >= GameDefine.CHAT_FRIEND_SUGGEST_MAX)
                    {

                        // 如果本地缓存里的target的id不等于0,并且目标不是好友
                        if (targetContent.targetPlayerId != 0 && !BaseManager<FriendInfoManager>.instance.IsFriend(targetContent.targetPlayerId))
                        {
                            string name = string.Empty;
                            List<FriendItem> recentList = BaseManager<FriendInfoManager>.instance.GetRecentList();
                            // The name comes from the recent-contact list; with no match it stays
                            // empty, and with several matches the last one wins.
                            foreach (var item1 in recentList)
                            {
                                if (targetContent.targetPlayerId == item1.targetItem.playerId)
                                {
                                    name = item1.targetItem.userNickName;
                                }
                            }

                            UI.UITipsPanel.DoSimple(string.Format(Util.Helper.GetLanguage(1350189), name),
                                                    true,
                                                    (status) => {
                                                        // Accepting the tip sends an add-friend operation
                                                        // for the stored target id.
                                                        BaseManager<FriendInfoManager>.instance.RequestFriendsOperation((int)AddFriendOp.Type1.v1, targetContent.targetPlayerId, 0);
                                                    },
                                                    null,
                                                    false,
                                                    Util.Helper.GetLanguage(50010562),
                                                    Util.Helper.GetLanguage(60000080));
                        }
                        targetContent.chatCountBySelf = 0;
                    }

                    // Keeps at most CHAT_FRIEND_COLUMN_MAX messages by dropping index 0; one
                    // removal is enough because each pass adds one message.
                    if (dicFriendsContent[targetPlayerId].listMessage.Count > GameDefine.CHAT_FRIEND_COLUMN_MAX)
                    {
                        dicFriendsContent[targetPlayerId].listMessage.RemoveAt(0);
                    }
                    // 通知好友私聊界面
                    SingleInstance<GameEventManager>.Instance.OnEvent<Int64, bool>(GameEventEnum.Private_Chat_New_Message, targetPlayerId, true);
                }
            }
        }

        /// <summary>
        /// 判断在登录的时候是否有新消息
        /// </summary>
        public bool HasNewMessageOnLogin() {
            // True when any conversation is cached, including one holding only the main
            // character's own messages.
            return dicFriendsContent != null && dicFriendsContent.Count > 0;
        }

        public List<HistoryPrivateChat> GetRecentTextSend()
        {
            // Returns the live list, so callers see later additions and can change it.
            return recentTextSend;
        }

        /// <summary>
        /// Sorts the conversation in place and returns the cached list itself, or null when no
        /// message with that player has been received.
        /// </summary>
        public List<ChatBase.MessageData> GetFriendChatByPlayerId(Int64 playerId) 
        {
            ChatMessageListData chatList;
            dicFriendsContent.TryGetValue(playerId, out chatList);
            if(chatList != null)
            {
                chatList.listMessage.Sort();
            }
            return chatList != null?chatList.listMessage:null;
        }

        public override void Init()
        {
            dicFriendsContent = new Dictionary<Int64, ChatMessageListData>();
            msgBundle = new Chat_ReqPrivateChatMessage();
            recentTextSend = new List<HistoryPrivateChat>();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
    }
}
