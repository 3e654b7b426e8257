/*
 * Passes the ranking award reply to RankingManager before raising Ranking_Award with the same
 * message, so the manager's state is updated before listeners react.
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
    /// 领取排行榜奖励返回
    /// </summary>
    public class Processer_ResRankingAwardMessage : ProcesserBase<ResRankingAwardMessage, Processer_ResRankingAwardMessage>
    {
        public const int ID = 700008;

        public override void process()
        {
            RankingManager.instance.ReceiveRankingAward(m_ProtoObj);
            
            GameEventManager.instance.OnEvent(GameEventEnum.Ranking_Award, m_ProtoObj);
        }
    }
}
