/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:07:25
/// Description:领取成长历程奖励返回
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GrowthCourseReceiveResponse
    /// 领取成长历程奖励返回
    /// </summary>
    public class Processer_GrowthCourseReceiveResponse : Util.Network.NetWorkMessage.ProcesserBase<GrowthCourseReceiveResponse, Processer_GrowthCourseReceiveResponse>
    {
        /// <summary>
        /// Message number for the growth course reward claim reply.
        /// </summary>
        public const int ID = 160006;

        public Processer_GrowthCourseReceiveResponse()
        {

        }

        public override void process()
        {
            // Opens the reward panel by name and passes GoodList as its argument. Nothing is
            // stored in GrowthInfoManager here.
            UIFrameWork.UIManager.Instance.ShowUI("ui_award_receive_panel", this.m_ProtoObj.GoodList);
        }
    }
}
