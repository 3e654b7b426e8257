/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:07:25
/// Description:领取积分返回
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// integralReceiveResponse
    /// 领取积分返回
    /// </summary>
    public class Processer_integralReceiveResponse : Util.Network.NetWorkMessage.ProcesserBase<integralReceiveResponse, Processer_integralReceiveResponse>
    {
        /// <summary>
        /// Message number for the points claim reply.
        /// </summary>
        public const int ID = 160008;

        public Processer_integralReceiveResponse()
        {

        }

        public override void process()
        {
            // Opens the same reward panel as the growth course reward claim, passing GoodList. No
            // manager state is updated and no event is raised.
            UIFrameWork.UIManager.Instance.ShowUI("ui_award_receive_panel", this.m_ProtoObj.GoodList);
        }
    }
}
