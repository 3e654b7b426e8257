/*
 * Hands an equipment ranking reply to RankingManager, then raises Ranking_Update with the
 * message's type and typeTab so listeners can tell which ranking and tab changed.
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
    /// 请求排行榜装备协议返回
    /// </summary>
    public class Processer_EquipRankingMessageResponse : ProcesserBase<ResEquipRankingMessage, Processer_EquipRankingMessageResponse>
    {
        public const int ID = 700003;

        public override void process()
        {
            RankingManager.instance.ReceiveEquipRankingMessage(m_ProtoObj);
            
            GameEventManager.instance.OnEvent(GameEventEnum.Ranking_Update, m_ProtoObj.type, m_ProtoObj.typeTab);
        }
    }
}
