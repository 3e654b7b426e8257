/*
 * Declares the handler for RunningRankingResponse under ID 221103. Its process method does nothing
 * with the received ranking.
 */
using Util.Network.NetWorkMessage;
using ProtoMessage;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 返回奔跑排行榜
    /// </summary>
    public class Processer_RunningRankingResponse : ProcesserBase<RunningRankingResponse, Processer_RunningRankingResponse>
    {
        public const int ID = 221103;

        public override void process()
        {
        }
    }
}
