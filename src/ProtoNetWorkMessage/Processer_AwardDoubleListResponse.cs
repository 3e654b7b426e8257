/*
 * Handles the double-reward list reply: it stores the whole message and its activityId in
 * WelfareManager, recomputes and dispatches the double-welfare red point, and raises UpdatePoint
 * and the refresh event.
 */
using Game;
using ProtoMessage;
using UI;
using Util;
using Util.Network.NetWorkMessage;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public partial class WelfareMessage
    {
        public class Processer_AwardDoubleListResponse : ProcesserBase<ProtoMessage.AwardDoubleListResponse, Processer_AwardDoubleListResponse>
        {
            public const int ID = 150024;

            public Processer_AwardDoubleListResponse() { }
            public override void process()
            {
                // An empty award list is only logged; the message is still stored, so it replaces
                // any earlier list.
                if (m_ProtoObj.award.Count == 0)
                {
                    Debug.Log("双倍奖励未开启");
                }
                // The reset and claim replies later change this same object in place.
                WelfareManager.Instance.ar = m_ProtoObj;
                WelfareManager.Instance.doubleActivityId = m_ProtoObj.activityId;
                WelfareManager.instance.CheckDoubleWelfareRed();
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.DoubleWelfare);
                GameEventManager.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.DoubleWelfare);
				GameEventManager.Instance.OnEvent(GameEventEnum.DoubleWelfareAwardRefresh);
            }

        }
    }
}
