/*
 * Hands a guild ranking reply to RankingManager, then raises Ranking_Update with the message's
 * type and typeTab so listeners can tell which ranking and tab changed.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求排行榜公会协议返回
    /// </summary>
    public class Processer_GuildRankingMessageResponse : ProcesserBase<ResGuildRankingMessage, Processer_GuildRankingMessageResponse>
    {
        public const int ID = 700004;

        public override void process()
        {
            RankingManager.instance.ReceiveGuildRankingMessage(m_ProtoObj);
            
            GameEventManager.instance.OnEvent(GameEventEnum.Ranking_Update, m_ProtoObj.type, m_ProtoObj.typeTab);
        }
    }
}
