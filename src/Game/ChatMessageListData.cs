/*
 * Per-conversation cache for private chat: the other player's id, own messages since the last
 * friend suggestion, and the message list.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// 聊天记录，可扩展，如果碰到复杂的逻辑可以把逻辑放到这个类中，
    /// 让聊天记录能作为完善的一个chat
    /// </summary>
    public class ChatMessageListData
    {
        // 针对这个对象自己连续发送聊天的数量
        public int chatCountBySelf;
        // 聊天对象的id
        public Int64 targetPlayerId;
        public List<ChatBase.MessageData> listMessage = new List<ChatBase.MessageData>();
    }
}
