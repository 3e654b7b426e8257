/*
 * Sends running-activity requests, keeps the last received ranking as a list of RankItem copies,
 * and forwards movement positions to the game event system.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{
    public class RunningManager : BaseManager<RunningManager>
    {
        private static Action avc;

        private List<RankItem> rankList = new List<RankItem>();

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        public override void Init()
        {

        }

        /// <summary>
        /// Replaces the stored ranking with copies of each detail entry, in the order they were
        /// received.
        /// </summary>
        public void RecieveRunRankData(RunningRankingResponse msg)
        {
            this.rankList.Clear();

            foreach (var item in msg.detail)
            {
                RankItem rankItem = new RankItem();
                rankItem.playerName = item.playerName;
                rankItem.ranking = item.ranking;
                rankItem.time = item.time;
                this.rankList.Add(rankItem);
            }
        }


        public class RankItem
        {
            public string playerName;
            public long time;
            public int ranking;
        }

        public void ReqRunning()
        {
            RunningDoRequest request = new RunningDoRequest();
            // The NPC id is a fixed value sent with every request.
            request.npcId = 1110000;
            TCPConnection.instance.Send(MID.RunningDoReq, request);
        }

        public void ReqRunningRank()
        {
            RunningRankingRequest request = new RunningRankingRequest();
            TCPConnection.instance.Send(MID.RunningRankingReq, request);
        }

        /// <summary>
        /// Converts the network vector to a Unity vector and raises Treasure_Move with 3f and an
        /// empty callback.
        /// </summary>
        public void RunMove(ProtoMessage.Vector3 vec3)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.Treasure_Move, Helper.NetV3ToV3(vec3), 3f, new System.Action(delegate
            {
            }));
        }
    }
}
