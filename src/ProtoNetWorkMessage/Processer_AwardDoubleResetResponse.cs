/*
 * Handles the double-reward reset reply by editing the cached list in place rather than replacing
 * it. It records the new activityId, increments resetNum and moves status 1 onto the matching
 * award. It then refreshes the red point and raises the reset event.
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


    //--------------接收活动双倍 重置返回 
    public class Processer_AwardDoubleResetResponse : ProcesserBase<ProtoMessage.AwardDoubleResetResponse, Processer_AwardDoubleResetResponse>
        {
            public const int ID = 150026;

            public Processer_AwardDoubleResetResponse() { }
            public override void process()
            {
                WelfareManager.Instance.doubleActivityId = m_ProtoObj.activityId;
                AwardDoubleListResponse ar = WelfareManager.Instance.ar;
                // ar stays null until a double list reply has been stored; in that case only the
                // id is saved and the events are raised.
                if (ar != null)
                {
                    ar.resetNum++;

                    // Example: awards with ids 5, 7 and 9 and statuses 1, 0, 2, with reply id 7,
                    // become 0, 1, 2. Statuses other than 1 on non-matching awards are left as
                    // they are.
                    for (int i = 0; i < ar.award.Count; i++)
                    {
                        if (ar.award[i].activityId == m_ProtoObj.activityId)
                        {
                            ar.award[i].status = 1;  //这一个
                        }
                        else
                        {
                            if (ar.award[i].status == 1)//之前那个要重置为 0
                            {
                                ar.award[i].status = 0;
                            }
                        }
                    }

                }
                WelfareManager.instance.CheckDoubleWelfareRed();
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.DoubleWelfare);
                GameEventManager.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.DoubleWelfare);

                GameEventManager.Instance.OnEvent(GameEventEnum.DoubleWelfareReset);          
            }

        }
	}
}
