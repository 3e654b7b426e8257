/*
 * Client-side state for the double-award feature: the cached AwardDoubleListResponse in ar, and
 * the activity ID that is currently open in doubleActivityId. CheckDoubleWelfareRed combines the
 * player's level, a global config threshold and those two fields into a DoubleWafare red point.
 * UpdateDoubleAward patches one award in the cached list, and GetCurDoubleActivty finds the open
 * activity in it. Requests are sent through TCPConnection, and the CDKEY handler only logs the
 * result.
 */
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Network;

namespace Game
{
    public class WelfareManager : BaseManager<WelfareManager>
    {
        public int doubleActivityId;//当前打开的双倍副本
        public AwardDoubleListResponse ar;
        public int lastId = 0;
        public override void Init()
        {
            
        }
        public override void Dispose()
        {
        }
        public override void Free()
        {
        }
        /// <summary>
        /// Returns without touching red points when the player's level is below the threshold
        /// parsed from the m_value of global config 152. A missing row or an unparsable value
        /// leaves the threshold at 0.
        /// </summary>
        public void CheckDoubleWelfareRed()
        {
            int number = 0;
            GlobalDef globalDef = SingleInstance<GlobalDefManager>.instance.GetDataByID(152);
            int value = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            if (globalDef != null)
            {
                int.TryParse(globalDef.m_value, out number);
            }
            if (value < number)
            {
                return;
            }
            bool ret = false;
            if (ar != null)
            {
                foreach (Award item in ar.award)
                {
                    if (item.status == 2 && item.activityId == this.doubleActivityId)
                    {
                        ret |= true;
                        break;
                    }
                }
            }
            // Otherwise the marker is also shown when no activity is open, that is, when
            // doubleActivityId is 0.
            if (!ret)
            {
                ret |= this.doubleActivityId == 0;
            }
            List<RedPointsDataManager.Red> rs = new List<RedPointsDataManager.Red>();
            if (ret)
            {
                rs.Add(new RedPointsDataManager.Red(RedType.DoubleWafare, string.Empty));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.DoubleWelfare, rs);
        }
        /// <summary>
        /// Replaces the cached award that has the same activityId with the given one. Nothing
        /// happens when no list is cached or no ID matches.
        /// </summary>
        public void UpdateDoubleAward(Award award, bool awardsCount = false)
        {
            if (ar == null)
            {
                return;
            }
            for (int i = 0; i < ar.award.Count; i++)
            {
                if (ar.award[i].activityId == award.activityId)
                {
                    if (awardsCount)//累计待发
                    {
                        // With awardsCount set, an incoming award that carries no goods first
                        // receives the cached goods, so the pending goods survive the replacement.
                        if(award.awardGoods.Count == 0)
                        {
                            var ag = ar.award[i].awardGoods;
                            award.awardGoods.AddRange(ag);
                        }
                    }
                    ar.award[i] = award;
                    break;
                }
            }
        }
        /// <summary>
        /// index is the position of the returned award in the list. It stays 0 when no list is
        /// cached, and becomes -1 when no award matches doubleActivityId.
        /// </summary>
        public Award GetCurDoubleActivty(out int index)
        {
            index = 0;
            if (ar == null)
            {
                return null;
            }
            foreach (Award item in ar.award)
            {
                if (item.activityId == this.doubleActivityId)
                {
                    return item;
                }
                index++;
            }
            index = -1;
            return null;
        }
        public void RequestResetActivity()
        {
            AwardDoubleResetRequest p = new AwardDoubleResetRequest();
            SingleInstance<TCPConnection>.Instance.Send(MID.AwardDoubleResetReq, p);
        }
        public void RequestGetActivity()
        {
            // Because 0 means no activity is open, the claim request is skipped and only a log is
            // written.
            if(this.doubleActivityId == 0)
            {
                Debug.Log("没有开启任何副本" + this.doubleActivityId);
                return;
            }
            AwardDoubleAwardGetRequest p = new AwardDoubleAwardGetRequest();
            p.activityId = this.doubleActivityId;
            SingleInstance<TCPConnection>.instance.Send(MID.AwardDoubleAwardGetReq, p);
        }
        public void RequestDoubleActivity()
        {
            AwardDoubleListRequest p = new AwardDoubleListRequest();
            SingleInstance<TCPConnection>.Instance.Send(MID.AwardDoubleListReq, p);
        }
        public void ReceiveOperateActivityOne(CDKEYResponse activity)
        {
            if (activity.isUse)
            {
                Debug.Log("使用成功");
            }
            else
            {
                Debug.Log("使用失败");
            }

        }
    }
}
