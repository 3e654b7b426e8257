/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:07:25
/// Description:成长历程列表
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GrowthCourseListResponse
    /// 成长历程列表
    /// </summary>
    public class Processer_GrowthCourseListResponse : Util.Network.NetWorkMessage.ProcesserBase<GrowthCourseListResponse, Processer_GrowthCourseListResponse>
    {
        /// <summary>
        /// Message number for the growth course list response; the growth messages use 1600xx.
        /// </summary>
        public const int ID = 160002;

        public Processer_GrowthCourseListResponse()
        {

        }

        public override void process()
        {
            // The whole response goes to GrowthInfoManager. No event is raised here, unlike the
            // single-entry response, which raises Growth_Info_Changed.
            GrowthInfoManager.instance.ReceiveGrowthCourseList(this.m_ProtoObj);
        }
    }
}
