/*
 * Hands a pet ranking reply to RankingManager, then raises Ranking_Update with the message's type
 * and typeTab. This is the same event the other ranking replies raise.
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
    /// 请求排行榜宠物协议返回
    /// </summary>
    public class Processer_PetRankingMessage : ProcesserBase<ResPetRankingMessage, Processer_PetRankingMessage>
    {
        public const int ID = 700005;

        public override void process()
        {
            RankingManager.instance.ReceivePetRankingMessage(m_ProtoObj);
            
            GameEventManager.instance.OnEvent(GameEventEnum.Ranking_Update, m_ProtoObj.type, m_ProtoObj.typeTab);
        }
    }
}
