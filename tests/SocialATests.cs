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

        // 21 enemies: the player's PK mode decides whether another player is a skill's target (and so can kill and
        // become an enemy): any other player in fight mode, none in peace mode
        [Fact]
        public void FightModeMakesAnotherPlayerAnEnemyAndPeaceModeLeavesItNeutral()
        {
            var other = new UnityEngine.GameObject("Sage").AddComponent<OtherPlayer>();
            other.m_info.id = 8102;
            var me = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            me.mInfo.PKState = PK_Model.FIGHT_MODEL;
            Assert.Equal(BattleTargetType.Enemy, other.GetBattleTargetType());
            me.mInfo.PKState = PK_Model.PEACE_MODEL;
            Assert.Equal(BattleTargetType.Neutral, other.GetBattleTargetType());
        }
    }
}
