/*
 * Raises Ranking_Rush_Server with the open-service ranking reply and stores the message nowhere
 * else. An empty rankingList is only logged, and the event is still raised.
 */
using UnityEngine;
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 获取冲服排行
    /// </summary>
    public class Processer_ResOpenServiceRankingMessage : ProcesserBase<ResOpenServiceRankingMessage, Processer_ResOpenServiceRankingMessage>
    {
        public const int ID = 700010;

        public override void process()
        {
            if (m_ProtoObj.rankingList.Count == 0)
            {
                Debug.Log("没有排行榜数据: " + m_ProtoObj.rankingList.Count);
            }

            GameEventManager.instance.OnEvent(GameEventEnum.Ranking_Rush_Server, m_ProtoObj);
        }
    }
}
