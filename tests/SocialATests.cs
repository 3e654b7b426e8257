using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Rules the social jobs (19-23) rest on, beyond each job's own test.</summary>
    public class SocialATests
    {
        public SocialATests()
        {
            Launch.Prepare();
        }

        static PrivateChatInfo Line(long from, long to, string content, long time)
        {
            string chats = "{\"sendId\":" + from + ",\"receiveId\":" + to + ",\"content\":\"" + content
                + "\",\"json\":\"{\\\"job\\\":1,\\\"level\\\":1,\\\"name\\\":\\\"Ann\\\",\\\"sex\\\":1}\",\"voice\":\"\",\"time\":" + time + ",\"goods\":\"\"}";
            return new PrivateChatInfo { sender = new PersonInfo { id = from }, receive = new PersonInfo { id = to }, chats = chats };
        }

        // 19 chat: a partner's private lines are listed by their time, whatever order they arrive in
        [Fact]
        public void PrivateLinesAreListedByTime()
        {
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id = 7101;
            var chat = BaseManager<ChatInfoManager>.instance;
            chat.ReceiveFriendChat(new List<PrivateChatInfo> { Line(8101, 7101, "second", 200), Line(8101, 7101, "first", 100) });
            List<ChatBase.MessageData> lines = chat.GetFriendChatByPlayerId(8101);
            Assert.Equal(new[] { "first", "second" }, lines.ConvertAll(m => m.content).ToArray());
        }
    }
}
