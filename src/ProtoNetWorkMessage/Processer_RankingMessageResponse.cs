/*
 * Hands a general ranking reply to RankingManager's ReceiveRankingMessage, then raises
 * Ranking_Update with the message's type and typeTab so listeners know which list changed.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求排行榜协议返回
    /// </summary>
    public class Processer_RankingMessageResponse : ProcesserBase<ResRankingMessage, Processer_RankingMessageResponse>
    {
        public const int ID = 700002;

        public override void process()
        {
            RankingManager.instance.ReceiveRankingMessage(m_ProtoObj);
            
            GameEventManager.instance.OnEvent(GameEventEnum.Ranking_Update, m_ProtoObj.type, m_ProtoObj.typeTab);
        }
    }
}
