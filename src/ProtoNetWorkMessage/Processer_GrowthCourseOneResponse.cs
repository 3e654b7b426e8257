/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:07:25
/// Description:成长历程单条消息
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GrowthCourseOneResponse
    /// 成长历程单条消息
    /// </summary>
    public class Processer_GrowthCourseOneResponse : Util.Network.NetWorkMessage.ProcesserBase<GrowthCourseOneResponse, Processer_GrowthCourseOneResponse>
    {
        /// <summary>
        /// Message number for a single growth course entry update.
        /// </summary>
        public const int ID = 160003;

        public Processer_GrowthCourseOneResponse()
        {

        }

        /// <summary>
        /// Time.time of the latest message this instance handled; each call overwrites it.
        /// </summary>
        private float curTime = 0;

        public override void process()
        {
            GrowthInfoManager.instance.ReceiveGrowthCourseChange(this.m_ProtoObj);
            // Restarts the quiet-period clock, so a burst of messages pushes the event back.
            curTime = UnityEngine.Time.time;
            // The first lambda raises Growth_Info_Changed once the condition lambda holds. For
            // example, if the same instance handles messages at t=10.0 and t=10.3, curTime becomes
            // 10.3 and the condition first holds after 10.8.
            Helper.WaitForCondition(WaitForConditionType.等待七日修炼消息停止, () =>
            {
                GameEventManager.instance.OnEvent(GameEventEnum.Growth_Info_Changed);
            }, null, () =>
            {
                // The comparison is strict, so exactly 0.5 seconds is not yet enough.
                return UnityEngine.Time.time - curTime > 0.5f;
            }, 30f);
        }
    }
}
