/*
 * Keeps the client's player data for realms (boundaries), xiuzhen entries, head frames, the
 * server-level experience bonus and a privilege countdown, and sends the matching requests over
 * TCPConnection. Each Req method only builds and sends a message, and the matching Receive method,
 * called with the server's reply, updates the stored collections or the main character's info.
 * Boundary and xiuzhen data are rebuilt whole from list replies and then patched one entry at a
 * time, so the boundary entry handlers expect the list reply to have arrived first. The red-point
 * checks read this stored state, plus track records from RedPointsDataManager, and push red
 * entries back into RedPointsDataManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using System.Linq;
using Util.Network;
using Game;

namespace Game
{
    public class PlayerManager : BaseManager<PlayerManager>
    {
        /// <summary>
        /// Realm entries keyed by Boundary.id. ReceiveBoundaryList fills it, and the cross,
        /// break-through and reward handlers patch it by indexing directly, so they throw
        /// KeyNotFoundException for an id that has not been loaded.
        /// </summary>
        private Dictionary<int, Boundary> boundaryDic;

        /// <summary>
        /// XiuZhen entries keyed by modelId. ReceiveXiuZhen can move an entry to a new key when the
        /// reply carries a different modelId.
        /// </summary>
        private Dictionary<int, XiuZhen> xiuzhenDic;
        #region Addios    

        /// <summary>
        /// Owned head frame ids from the last ReceiveHeadFrameList. The same list instance is
        /// cleared and refilled, so a reference held by a caller stays current.
        /// </summary>
        public List<int> headFramesList;


        /// <summary>
        /// 修炼特权时长
        /// </summary>
        private OpenPrivilegeTimeResponse openPrivilegeTimeResponse;

        /// <summary>
        /// Returns the live response object. The countdown lowers its endTime in place, so callers
        /// see the remaining value, not the value that was received.
        /// </summary>
        public OpenPrivilegeTimeResponse GetOpenPrivilegeTime()
        {
            return openPrivilegeTimeResponse;
        }

        /// <summary>
        /// 设置修真时长
        /// </summary>
        public void SetOpenPrivilegeTimeResponse(OpenPrivilegeTimeResponse response)
        {
            openPrivilegeTimeResponse = response;
            // A running countdown is stopped first. Otherwise two loops would both decrement the
            // new response's endTime each second.
            if (openPrivilegeTimeCoroutine != null)
                EffectQueuePlay.Instance.StopCoroutine(openPrivilegeTimeCoroutine);
            // A null response or an endTime of zero or less only stops the old countdown, and
            // nothing new is started.
            if (response!=null&& response.endTime>0)
                openPrivilegeTimeCoroutine = EffectQueuePlay.Instance.StartCoroutine(CountDownOpenPrivilegeTime());
        }
        /// <summary>
        /// 倒计时
        /// </summary>
        Coroutine openPrivilegeTimeCoroutine;
        /// <summary>
        /// Treats endTime as seconds remaining. It is lowered by one, then the loop waits one
        /// real-time second, which Time.timeScale does not affect. With endTime 3 it reads 2 at
        /// once and 0 after about two seconds, and the loop exits after about three.
        /// </summary>
        IEnumerator CountDownOpenPrivilegeTime()
        {
            while (openPrivilegeTimeResponse != null && openPrivilegeTimeResponse.endTime > 0)
            {

                openPrivilegeTimeResponse.endTime--;
                yield return new WaitForSecondsRealtime(1);
            }
            // Cleared when the loop ends, so the field is null whenever no countdown is running.
            openPrivilegeTimeCoroutine = null;
        }
        #endregion

        /// <summary>
        /// Creates the three collections. Every Receive, Get and red-point method here dereferences
        /// them, so this must run before any of them.
        /// </summary>
        public override void Init()
        {
            boundaryDic = new Dictionary<int, Boundary>();

            xiuzhenDic = new Dictionary<int, XiuZhen>();


            headFramesList = new List<int>();

        }

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }

        #region head frame
        /// <summary>
        /// The type is sent as given. Only the reply handler checks it against HeadFrameChangeType.
        /// </summary>
        public void ReqHeadFrameChange(int type, string headFrame)
        {
            ReqHeadFrameChangeMessage message = new ReqHeadFrameChangeMessage();
            message.type = type;
            message.headFrame = headFrame;
            TCPConnection.instance.Send(MID.ReqHeadFrameChange, message);
        }

        public void ReqHeadFrameList()
        {
            ReqHeadFrameListMessage message = new ReqHeadFrameListMessage();
            TCPConnection.instance.Send(MID.ReqHeadFrameList, message);
        }

        /// <summary>
        /// Only a HeadPic-type reply changes the main character's HeadFrame. Any other type is
        /// ignored.
        /// </summary>
        public void ReceiveHeadFrameChange(ResHeadFrameChangeMessage res)
        {
            if (res.type == (int)HeadFrameChangeType.HeadPic)
            {
                MainCharacterBase.instance.mInfo.HeadFrame = res.headFrame;
            }
        }

        /// <summary>
        /// Submits a head image url to the server for checking. The outcome arrives in
        /// ReceiveCheckHeadMessage.
        /// </summary>
        public void ReqCheckHeadMessage(int type,string url)
        {
            ReqCheckHeadMessage message = new ReqCheckHeadMessage();
            message.type = type;
            message.url = url;
            TCPConnection.instance.Send(MID.ReqCheckHead,message);

        }

        /// <summary>
        /// A succeedType of 1 means the image was accepted, and a HeadPic url is then stored on the
        /// main character. Any other value clears the HeadPic url and raises the MoveTips event
        /// with language entry 54. SelfPic replies change nothing in either branch.
        /// </summary>
        public void ReceiveCheckHeadMessage(ResCheakHeadSucceedMessage res)
        {
            if(res.succeedType == 1)
            {
                if(res.type == (int)HeadFrameChangeType.HeadPic)
                {
                    MainCharacterBase.instance.mInfo.HeadUrl = res.url;
                }
                else if(res.type == (int)HeadFrameChangeType.SelfPic)
                {

                }
            }
            else
            {
                if (res.type == (int)HeadFrameChangeType.HeadPic)
                {
                    MainCharacterBase.instance.mInfo.HeadUrl = string.Empty;
                }
                else if (res.type == (int)HeadFrameChangeType.SelfPic)
                {
                    
                }

                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(54));
            }
          
        }
        #endregion

        #region boundary
        /// <summary>
        /// The answer comes back through ReceiveBoundaryCross, which updates isCross on the stored
        /// entry.
        /// </summary>
        public void ReqBoundaryCrossCondition(int id)
        {
            BoundaryCrossConditionRequest message = new BoundaryCrossConditionRequest();
            message.id = id;
            TCPConnection.instance.Send(MID.BoundaryCrossConditionReq, message);
        }

        public void ReceiveBoundaryCross(BoundaryCrossResponse response)
        {
            boundaryDic[response.id].isCross = response.isCross;
        }

        /// <summary>
        /// 请求境界列表
        /// </summary>
        public void ReqBoundaryList()
        {
            BoundaryListRequest message = new BoundaryListRequest();
            TCPConnection.instance.Send(MID.BoundaryListReq, message);
        }

        /// <summary>
        /// 返回境界列表
        /// </summary>
        public void ReceiveBoundaryList(List<Boundary> list)
        {
            // Replaces all contents. Entries missing from the new list are dropped, and for a
            // duplicate id the later item wins.
            boundaryDic.Clear();
            foreach (var item in list)
            {
                if (boundaryDic.ContainsKey(item.id))
                {
                    boundaryDic[item.id] = item;
                }
                else
                {
                    boundaryDic.Add(item.id, item);
                }
            }
        }

        /// <summary>
        /// Returns the stored dictionary itself, so a caller's changes affect this manager's state.
        /// </summary>
        public Dictionary<int, Boundary> GetBoundaryList()
        {
            return boundaryDic;
        }


        /// <summary>
        /// 请求突破
        /// </summary>
        public void ReqBoundaryBreakThrough(int id)
        {
            BoundaryBreakThroughRequest message = new BoundaryBreakThroughRequest();
            message.id = id;
            TCPConnection.instance.Send(MID.BoundaryBreakThroughReq, message);
        }

        /// <summary>
        /// 返回突破
        /// </summary>
        public void ReceiveBoundaryBreakThrough(int id)
        {
            // Marks the realm as broken through, so GetCurrentRealm can now pick it as the highest
            // broken realm.
            boundaryDic[id].isBreak = 1;
        }

        /// <summary>
        /// 请求领取奖励
        /// </summary>
        public void RequestBoundaryGetReward(int id)
        {
            BoundaryBreakThroughRequest message = new BoundaryBreakThroughRequest();
            message.id = id;
            // Sent under MID.BoundaryGetRewardReq. The reply handler then sets isGetReward to 1.
            TCPConnection.instance.Send(MID.BoundaryGetRewardReq, message);
        }

        /// <summary>
        /// 返回领取奖励
        /// </summary>
        public void ReceiveBoundaryGetReward(int id)
        {
            boundaryDic[id].isGetReward = 1;
        }

        /// <summary>
        /// 请求购买奖励
        /// </summary>
        public void RequestBoundaryGetRewardBuy(int id)
        {
            BoundaryGetRewardBuyRequest message = new BoundaryGetRewardBuyRequest();
            message.id = id;
            TCPConnection.instance.Send(MID.BoundaryGetRewardBuyReq, message);
        }

        /// <summary>
        /// 返回购买奖励
        /// </summary>
        public void ReceiveBoundaryGetRewardBuy(int id)
        {
            boundaryDic[id].isGetRewardBuy = 1;
        }

        #endregion

        #region other
        public void ReqServerLevel()
        {
            ReqServerLevelMessage message = new ReqServerLevelMessage();
            // Uses the message's own msgID as the id, where the handlers above pass an MID
            // constant.
            TCPConnection.Instance.Send(message.msgID, message);
        }

        /// <summary>
        /// Last server-level reply. It is null until ReceiveServerLevel runs, and both bonus
        /// methods then treat the server level as absent.
        /// </summary>
        public ResServerLevelMessage serverLevelMessage;

        /// <summary>
        /// 接收服务器等级返回
        /// </summary>
        public void ReceiveServerLevel(ResServerLevelMessage message)
        {
            serverLevelMessage = message;
        }

        /// <summary>
        /// 服务器值加成是否存在
        /// </summary>
        public bool IsServerExpAdd()
        {
            // The result is true only when a reply exists, serverLevel is above 0, isExpAdd is 1,
            // the player is below the server level and GetServerExpAddValue finds a table row.
            // Example: server level 60, player level 50, isExpAdd 1 and a row for server level 60
            // covering 45–55 gives true. The same data at player level 60 gives false.
            if (serverLevelMessage == null) return false;
            bool isExpAdd = false;
            int playerLevel = MainCharacterBase.instance.mInfo.Level;
            int serverLevel = serverLevelMessage.serverLevel;
            if (serverLevelMessage !=null&&serverLevel > 0 && serverLevelMessage.isExpAdd == 1 && playerLevel < serverLevelMessage.serverLevel )
            {
                isExpAdd = true;
            }

            if (isExpAdd && string.IsNullOrEmpty(GetServerExpAddValue()))
            {
                isExpAdd = false;
            }
            return isExpAdd;
        }

        /// <summary>
        /// 获取服务器值加成
        /// </summary>
        public string GetServerExpAddValue()
        {
            // Takes the first ExpaddDefManager row, in the table's value order, whose
            // m_serverLevel equals the server level and whose inclusive m_minLevel..m_maxLevel
            // range holds the player's level. m_expAdd is multiplied by 100 and a % sign is added,
            // so 0.5 becomes 50%. With no reply the server level is 0, and with no matching row
            // the result is empty.
            string name = string.Empty;
            int charaLevel = MainCharacterBase.instance.mInfo.Level;
            int serverLevel = 0;
            if (serverLevelMessage != null)
            {
                serverLevel = serverLevelMessage.serverLevel;
            }

            foreach (var data in SingleInstance<ExpaddDefManager>.Instance.data.Values)
            {
                if (data.m_serverLevel == serverLevel && charaLevel >= data.m_minLevel && charaLevel <= data.m_maxLevel)
                {
                    name = data.m_expAdd * 100 + "%";
                    break;
                }
            }
            
            return name;
        }
        #endregion

        #region xiuzhen
        /// <summary>
        /// 请求修真
        /// </summary>
        public void ReqXiuZhenList()
        {
            XiuZhenListRequest message = new XiuZhenListRequest();
            TCPConnection.Instance.Send(message.msgID, message);
        }
        /// <summary>
        /// 返回修真列表
        /// </summary>
        public void ReceiveXiuZhenList(List<XiuZhen> list)
        {
            // Rebuilt whole, like boundaryDic. For a duplicate modelId the later item wins.
            xiuzhenDic.Clear();
            foreach (var item in list)
            {
                if (xiuzhenDic.ContainsKey(item.modelId))
                {
                    xiuzhenDic[item.modelId] = item;
                }
                else
                {
                    xiuzhenDic.Add(item.modelId, item);
                }
            }
        }

        /// <summary>
        /// 请求升级
        /// </summary>
        public void ReqXiuZhen(int modelId, int type)
        {
            // The type is passed through unchanged. The reply is handled by ReceiveXiuZhen.
            XiuZhenRequest message = new XiuZhenRequest { modelId = modelId, type = type };
            TCPConnection.Instance.Send(message.msgID, message);
        }

        /// <summary>
        /// 返回升级
        /// </summary>
        public void ReceiveXiuZhen(XiuZhenResponse response)
        {
            // The reply can carry an entry under a different modelId than the one requested.
            // Example: response.modelId 101 with xiuZhen.modelId 102 removes key 101 and stores
            // the entry under 102. When both ids match, the entry is simply replaced or added.
            var xiuzhen = response.xiuZhen;
            if (response.modelId != xiuzhen.modelId)
            {
                if (xiuzhenDic.ContainsKey(response.modelId))
                {
                    xiuzhenDic.Remove(response.modelId);
                }
            }
            if (xiuzhenDic.ContainsKey(xiuzhen.modelId))
            {
                xiuzhenDic[xiuzhen.modelId] = xiuzhen;
            }
            else
            {
                xiuzhenDic.Add(xiuzhen.modelId, xiuzhen);
            }
        }

        public List<XiuZhen> GetXiuZhenList()
        {
            // Returns a new list built from the entries ordered by modelId ascending. The stored
            // dictionary itself is not reordered.
            return xiuzhenDic.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value).Values.ToList();
        }
        #endregion

        #region headFrame list
        public void ReceiveHeadFrameList(List<int> headFrames)
        {
            // Ids are copied as given, so duplicates in the reply stay in the list.
            headFramesList.Clear();
            headFramesList.AddRange(headFrames);
        }
        #endregion

        #region Redpoint     
        public void CheckRealmRedData()
        {
            // Until the Xiuyuan function is open at the player's level, this returns without
            // calling AddData.
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.Xiuyuan, MainCharacterBase.instance.mInfo.Level, false))
            {
                return;
            }
            // Adds one red entry with key "0" for each track record whose valueB is true, first
            // for Realm_Breakthrough, then for Realm_Entry.
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            List<TrackPointInfo> info = RedPointsDataManager.Instance.GetRedInfo(TrackPointType.Realm_Breakthrough);
            if (info != null)
            {
                foreach (TrackPointInfo m_info in info)
                {
                    if (m_info.valueB == true)
                    {
                        reds.Add(new RedPointsDataManager.Red(RedType.Realm_Breakthrough, "0"));
                    }
                }
            }

            info = RedPointsDataManager.Instance.GetRedInfo(TrackPointType.Realm_Entry);
            if (info != null)
            {
                foreach (TrackPointInfo m_info in info)
                {
                    if (m_info.valueB == true)
                    {
                        reds.Add(new RedPointsDataManager.Red(RedType.Realm_Entry, "0"));
                    }
                }
            }

            // The same combined list is passed for both track types.
            RedPointsDataManager.Instance.AddData(TrackPointType.Realm_Breakthrough, reds);
            RedPointsDataManager.Instance.AddData(TrackPointType.Realm_Entry, reds);
        }

        /// <summary>
        /// Sorts a copy of the realm values by id descending and returns the first id whose isBreak
        /// equals YESORNO.YES, which is the highest broken-through realm. Example: ids 1, 2 and 3
        /// with 1 and 2 broken give 2. An empty dictionary or no broken realm gives 0.
        /// </summary>
        public int GetCurrentRealm()
        {
            int boundray_id = 0;
            List<Boundary> list = boundaryDic.Values.ToList();

            list.Sort((x, y) =>
            {
                return y.id.CompareTo(x.id);
            });

            foreach (var item in list)
            {
                if (item.isBreak == (int)YESORNO.YES)
                {
                    boundray_id = item.id;
                    break;
                }
            }
            return boundray_id;
        }

        public void CheckXiuzhenRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.Xiuyuan, MainCharacterBase.instance.mInfo.Level, false))
            {
                return;
            }
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();

            int boundray_id = GetCurrentRealm();

            // An entry is red when its definition has a next id, the current realm is at least the
            // next definition's m_boundray_level, the next definition has its own next id, and its
            // m_currency_cost passes GameDefine.CheckCost. The key uses the current modelId, so
            // 105 gives Xiuzhen_Item_105.
            foreach (var xiuzhen in xiuzhenDic.Values)
            {
                XiuzhenDef def = SingleInstance<XiuzhenDefManager>.Instance.GetDataByID(xiuzhen.modelId);
                XiuzhenDef next_def = SingleInstance<XiuzhenDefManager>.Instance.GetDataByID(def.m_next_id);
                if (def.m_next_id != 0 && boundray_id >= next_def.m_boundray_level && next_def.m_next_id != 0 && GameDefine.CheckCost(next_def.m_currency_cost) == true)
                {
                    reds.Add(new RedPointsDataManager.Red(RedType.Xiuzhen, "Xiuzhen_Item_" + xiuzhen.modelId));
                }
            }
            // The list is passed even when it is empty.
            RedPointsDataManager.Instance.AddData(TrackPointType.Xiuzhen, reds);
        }

        /// <summary>
        /// 检测头像框更新
        /// </summary>
        public void CheckHeadBorderRedData()
        {
            // Unlike the realm and xiuzhen checks, no function-open gate applies here. Each record
            // with a nonzero valueI gives a red keyed by that value, so 7 gives Head_Border_7, and
            // zero values are skipped.
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            List<TrackPointInfo> info = RedPointsDataManager.Instance.GetRedInfo(TrackPointType.HeadFrame);
            if (info != null)
            {
                foreach (TrackPointInfo m_info in info)
                {
                    if (m_info.valueI != 0)
                    {
                        reds.Add(new RedPointsDataManager.Red(RedType.Head_Border, "Head_Border_" + m_info.valueI));
                    }
                }
            }
            RedPointsDataManager.Instance.AddData(TrackPointType.HeadFrame, reds);
        }
        #endregion
    }
}
