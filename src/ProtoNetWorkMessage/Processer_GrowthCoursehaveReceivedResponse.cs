/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:07:25
/// Description:已领取的成长历程奖励列表
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GrowthCoursehaveReceivedResponse
    /// 已领取的成长历程奖励列表
    /// </summary>
    public class Processer_GrowthCoursehaveReceivedResponse : Util.Network.NetWorkMessage.ProcesserBase<GrowthCoursehaveReceivedResponse, Processer_GrowthCoursehaveReceivedResponse>
    {
        /// <summary>
        /// Message number for the list of growth course rewards already claimed.
        /// </summary>
        public const int ID = 160004;

        public Processer_GrowthCoursehaveReceivedResponse()
        {

        }

        public override void process()
        {
            // Only haveReceived is passed. It is stored before Growth_Award_Refresh fires, so
            // handlers see which rewards are claimed.
            GrowthInfoManager.instance.ReceiveGrowthCourseHaveList(this.m_ProtoObj.haveReceived);
            // Raised with no payload.
            GameEventManager.instance.OnEvent(GameEventEnum.Growth_Award_Refresh);
        }
    }
}
