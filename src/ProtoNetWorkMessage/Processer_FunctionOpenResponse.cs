/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:40:14
/// Description:功能开启通知
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 功能开启通知
    /// 当完成某些任务时，可能有功能开启
    /// </summary>
    public class Processer_FunctionOpenResponse : Util.Network.NetWorkMessage.ProcesserBase<FunctionOpenResponse, Processer_FunctionOpenResponse>
    {
        /// <summary>
        /// Message number for the function-open notice.
        /// </summary>
        public const int ID = 222102;

        public Processer_FunctionOpenResponse()
        {

        }

        public override void process()
        {
            // Forwards the whole response under FunctionOpen_Success. Nothing is stored here, so
            // the list set by the list response is not changed by this handler.
            Game.GameEventManager.Instance.OnEvent(Game.GameEventEnum.FunctionOpen_Success, this.m_ProtoObj);
        }
    }
}
