/*
 * Keeps the practice-reward entries and the kill count the server reports, and gives screens the
 * entries sorted by kill threshold. Sends refresh and claim requests, and publishes red points for
 * claimable entries. ReceivePracticeRewardMessage replaces the whole state on each response, and
 * CheckRedData reads that state, so it reflects the last response received. Init must run before
 * either, since it creates the list and the reused request.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// Pairs a server reward record with its config row; entries in the manager's list always have
    /// both set.
    /// </summary>
    public class PracticeAwardItem
    {
        public PracticeReward award;
        public PracticerewardDef targetDef;
    }
    public class MonsterKillManager : BaseManager<MonsterKillManager>
    {
        private ReqPracticeRewardMessage requestUpdateInfo;

        private List<PracticeAwardItem> listAward;

        private int curMonsterKillCount;

        public override void Init()
        {
            listAward = new List<PracticeAwardItem>();
            // Created once and resent unchanged by every RequestUpdateInfo call.
            requestUpdateInfo = new ReqPracticeRewardMessage();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        public void ReceivePracticeRewardMessage(ResPracticeRewardMessage msg)
        {
            listAward.Clear();
            foreach (var item in msg.pr)
            {
                var awardItem = new PracticeAwardItem();
                var def = SingleInstance<PracticerewardDefManager>.instance.GetDataByID(item.modelId);
                // Records whose modelId has no config row are dropped, so the list can be shorter
                // than msg.pr.
                if (def == null)
                {
                    continue;
                }
                awardItem.award = item;
                awardItem.targetDef = def;
                listAward.Add(awardItem);
            }

            curMonsterKillCount = msg.killMonsterNum;
        }

        public List<PracticeAwardItem> GetMonsterKillAward()
        {
            // Sorts the shared list in place by ascending kill threshold and returns that same
            // instance rather than a copy.
            listAward.Sort((a,b)=> { return a.targetDef.m_killMonsterNum.CompareTo(b.targetDef.m_killMonsterNum); });
            return listAward;
        }

        public int GetCurrentKilled()
        {
            return curMonsterKillCount;
        }

        public void RequestUpdateInfo()
        {
            TCPConnection.instance.Send(requestUpdateInfo.msgID, requestUpdateInfo);
        }

        public void RequestGetReward(int modelId)
        {
            var req = new ProtoMessage.ReqGetRewardMessage();
            req.modelId = modelId;
            TCPConnection.instance.Send(req.msgID, req);
        }

        public void CheckRedData()
        {
            // While the function is locked for the player's level, this returns without calling
            // AddData at all.
            if (!SingleInstance<OpenFunctionDefManager>.Instance.
                CheckFunctionOpen(GameDefine.FunctionOpen.WuJinShiLian, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }

            var redList = new List<RedPointsDataManager.Red>();

            foreach (var item in listAward)
            {
                // A getState of 1 marks a claimable entry, and each one gets a red point keyed by
                // its modelId, e.g. "Auto_Play_5".
                if (item.award.getState == 1)
                {
                    redList.Add(new RedPointsDataManager.Red(RedType.Auto_Play, "Auto_Play_" + item.award.modelId));
                }
                
            }

            // Runs even when no entry is claimable, passing an empty list for the category.
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Auto_play, redList);
        }
    }
}
