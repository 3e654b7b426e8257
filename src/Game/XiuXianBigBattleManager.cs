/*
 * Caches the latest XiuXianBigBattle list response and indexes its target, reward and exchange
 * entries by modelId for the index-based getters. Init must run before ReceiverResponse, because
 * Init creates the three dictionaries that ReceiverResponse clears and refills. Until a response
 * arrives, the getters report closed, end time 0, no red point and null entries. The Request
 * methods only send a modelId, and local state changes only when a response is passed to
 * ReceiverResponse.
 */
using AI;
using ProtoMessage;
using System.Collections.Generic;
using Util;
using Util.Network;

namespace Game
{
    public class XiuXianBigBattleManager : BaseManager<XiuXianBigBattleManager>
    {

        /// <summary>
        /// Null until the first ReceiverResponse; the other methods use it as the flag for whether
        /// data has arrived.
        /// </summary>
        private XiuXianBigBattleListResponse response = null;
        private Dictionary<int, XiuXianBigBattleTarget> targetDic;
        private Dictionary<int, XiuXianBigBattleReward> rewardsDic;
        private Dictionary<int, XiuXianBigBattleExchange> exchangeDic;

        public void ReceiverResponse(XiuXianBigBattleListResponse _response)
        {
            response = _response;

            // All three tables are emptied first, so entries absent from the new response do not
            // linger.
            targetDic.Clear();
            rewardsDic.Clear();
            exchangeDic.Clear();
            foreach (var item in response.XiuXianBigBattleTargetList) {
                // If a modelId repeats within the list, the later entry overwrites the earlier
                // one.
                if(targetDic.ContainsKey(item.modelId)) {
                    targetDic[item.modelId] = item;
                } else {
                    targetDic.Add(item.modelId, item);
                }
            }

            foreach (var item in response.XiuXianBigBattleRewardList) {
                if (rewardsDic.ContainsKey(item.modelId)) {
                    rewardsDic[item.modelId] = item;
                } else {
                    rewardsDic.Add(item.modelId, item);
                }
            }

            foreach (var item in response.XiuXianBigBattleExchangeList) {
                if (exchangeDic.ContainsKey(item.modelId)) {
                    exchangeDic[item.modelId] = item;
                } else {
                    exchangeDic.Add(item.modelId, item);
                }
            }
        }

        public bool CheckRedPoint()
        { 
            bool bFlag = false;
            // Only targets and rewards count: status 1 in either table lights the red point, and
            // exchanges are not checked.
            if (response != null) {
                foreach (var item in targetDic.Values) {
                    if (item.status == 1) {
                        bFlag = true;
                        break;
                    }
                }

                foreach (var item in rewardsDic.Values) {
                    if (item.status == 1) {
                        bFlag = true;
                        break;
                    }
                }
            }
            return bFlag;
        }

        public long getEndTime()
        {
            if (response != null) {
                // Returns endTime as received; 0 means no response yet.
                return response.endTime;
            }
            return 0;
        }

        public bool IsOpen()
        {
            if (response != null && response.isOpen) {
                return true;
            }
            return false;
        }

        public XiuXianBigBattleTarget GetTargetByIndex(int index)
        {
            // The index is zero-based over modelIds starting at 1001: index 0 looks up 1001, index
            // 2 looks up 1003, and a missing id returns null.
            int modelId = 1001 + index;
            if(targetDic.ContainsKey(modelId)) {
                return targetDic[modelId];
            }
            return null;
        }

        public XiuXianBigBattleReward GetRewardByIndex(int index)
        {
            int modelId = 1001 + index;
            if (rewardsDic.ContainsKey(modelId)) {
                return rewardsDic[modelId];
            }
            return null;
        }

        public XiuXianBigBattleExchange GetExchangeByIndex(int index)
        {
            int modelId = 1001 + index;
            if (exchangeDic.ContainsKey(modelId)) {
                return exchangeDic[modelId];
            }
            return null;
        }

        public void RequestTarget(int modelId)
        {
            XiuXianBigBattleTargetRequest request = new XiuXianBigBattleTargetRequest();
            // Takes a modelId, not the zero-based index that the getters accept.
            request.modelId = modelId;
            TCPConnection.instance.Send(request.msgID, request);
        }
        public void RequestReward(int modelId)
        {
            XiuXianBigBattleRewardRequest request = new XiuXianBigBattleRewardRequest();
            request.modelId = modelId;
            TCPConnection.instance.Send(request.msgID, request);
        }
        public void RequestExchange(int modelId)
        {
            XiuXianBigBattleExchangeRequest request = new XiuXianBigBattleExchangeRequest();
            request.modelId = modelId;
            TCPConnection.instance.Send(request.msgID, request);
        }

        public override void Init()
        {
            targetDic = new Dictionary<int, XiuXianBigBattleTarget>();
            rewardsDic = new Dictionary<int, XiuXianBigBattleReward>();
            exchangeDic = new Dictionary<int, XiuXianBigBattleExchange>();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
    }
}
