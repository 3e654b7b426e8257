/*
 * Sends arena requests to the server and keeps a small local table of reward states keyed by
 * reward id. Each Req method only builds and sends one protocol message through TCPConnection, and
 * nothing here consumes the replies. SetRewardInfo and GetRewardState form an upsert-and-lookup
 * pair over rewardStateDic. GetArenaRewardByType filters the static award config table.
 */
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{
    public class ArenaManager : BaseManager<ArenaManager>
    {
        public ArenaInfoResponse response;
        /// <summary>
        /// Not cleared by Init or Free, so stored states last as long as the instance.
        /// </summary>
        private Dictionary<int, int> rewardStateDic = new Dictionary<int, int>();
        public int MapId
        {
            // Every read returns this fixed value; nothing is computed.
            get { return 21001; }
        }
        public override void Dispose()
        {

        }

        public override void Free()
        {

        }

        public override void Init()
        {

        }

        public void SetRewardInfo(int id, int state)
        {
            // Later calls for the same id overwrite the stored state.
            if (!rewardStateDic.ContainsKey(id))
            {
                rewardStateDic.Add(id, state);
            }
            else
            {
                rewardStateDic[id] = state;
            }
        }


        public int GetRewardState(int id)
        {
            if (rewardStateDic.ContainsKey(id))
            {
                return rewardStateDic[id];
            }
            // Ids that were never set read as state 0, so 0 doubles as the default.
            return 0;
        }

        /// <summary>
        /// 擂台信息
        /// </summary>
        public void ReqArenaInfo()
        {
            ArenaInfoRequest request = new ArenaInfoRequest();
            TCPConnection.instance.Send(MID.ArenaInfoReq, request);
        }

        /// <summary>
        /// 擂主排行
        /// </summary>
        public void ReqArenaOneCarerrRank()
        {
            ArenaOneCarerrRankRequest request = new ArenaOneCarerrRankRequest();
            TCPConnection.instance.Send(MID.ArenaOneCarerrRankReq, request);
        }

        /// <summary>
        /// 领取擂台奖励
        /// </summary>
        /// <param name="id">ArenaOneCarerrRank里对应着奖励id区分类型(RewardsDistributionEnum)</param>
        public void ReqArenaOneGetCarerrAward(int id)
        {
            ArenaOneGetCarerrAwardRequest request = new ArenaOneGetCarerrAwardRequest();
            request.configId = id;
            TCPConnection.instance.Send(MID.ArenaOneGetCarerrAwardReq, request);
        }

        /// <summary>
        /// 快捷战报
        /// </summary>
        public void ReqArenaOneBattlefieldReport()
        {
            ArenaOneBattlefieldReportRequest request = new ArenaOneBattlefieldReportRequest();
            TCPConnection.instance.Send(MID.ArenaOneBattlefieldReportReq, request);
        }

        /// <summary>
        /// 可挑战玩家
        /// </summary>
        public void ReqArenaOneChallengePlayers()
        {
            ArenaOneChallengePlayersRequest request = new ArenaOneChallengePlayersRequest();
            TCPConnection.instance.Send(MID.ArenaOneChallengePlayersReq, request);
        }

        public void ReqArenaThreeMatch()
        {
            ArenaThreeMatchRequest request = new ArenaThreeMatchRequest();
            TCPConnection.instance.Send(MID.ArenaThreeMatchReq, request);
        }

        /// <summary>
        /// 进入擂台扣除体力准备战斗
        /// </summary>
        public void ReqArenaOneEnter(long id, int rank)
        {
            ArenaOneEnterRequest request = new ArenaOneEnterRequest();
            request.id = id;
            request.rank = rank;
            TCPConnection.instance.Send(MID.ArenaOneEnterReq, request);
        }



        public List<Arena_awardDef> GetArenaRewardByType(Arena_Reward_Type type)
        {
            Dictionary<int, Arena_awardDef> table = SingleInstance<Arena_awardDefManager>.Instance.data;
            List<Arena_awardDef> list = new List<Arena_awardDef>();
            // Each call scans the whole config dictionary and compares m_type with the enum's int
            // value. For example, a type whose value is 2 keeps only defs whose m_type is 2, in
            // the dictionary's enumeration order.
            foreach (var def in table)
            {
                if (def.Value.m_type == (int)type)
                    list.Add(def.Value);
            }
            return list;
        }
    }
}
