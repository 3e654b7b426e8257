/*
 * Handles the reply to claiming the double reward. It marks the cached double-award list as
 * claimed and passes the returned award to UpdateDoubleAward. It then recomputes and dispatches
 * the double-welfare red point and raises the UpdatePoint and claim events.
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
        public class Processer_AwardDoubleAwardGetResponse : ProcesserBase<ProtoMessage.AwardDoubleAwardGetResponse, Processer_AwardDoubleAwardGetResponse>
        {
            public const int ID = 150028;

            public Processer_AwardDoubleAwardGetResponse() { }

            public override void process()
            {               
                // An empty awardGoods list is only logged; processing goes on and the reward is
                // still marked as taken.
                if(m_ProtoObj.award.awardGoods.Count == 0)
                {
                    Debug.Log("领取道具后 award被清空");
                }

                WelfareManager.Instance.ar.isGet = true;//表示已领
                WelfareManager.Instance.UpdateDoubleAward(m_ProtoObj.award,true);
                // The red check runs after the claim is recorded, so the dispatch and events below
                // see the claimed state.
                WelfareManager.instance.CheckDoubleWelfareRed();
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.DoubleWelfare);
                GameEventManager.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.DoubleWelfare);

                GameEventManager.Instance.OnEvent(GameEventEnum.DoubleWelfareGetAward);


            }

        }
    }
}
