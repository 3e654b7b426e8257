/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:40:14
/// Description:功能开启领取
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 功能开启领取
    /// </summary>
    public class Processer_FunctionOpenGetResponse : Util.Network.NetWorkMessage.ProcesserBase<FunctionOpenGetResponse, Processer_FunctionOpenGetResponse>
    {
        /// <summary>
        /// Message number for the function-open claim response; the function-open messages use
        /// 2221xx.
        /// </summary>
        public const int ID = 222103;

        public Processer_FunctionOpenGetResponse()
        {

        }

        public override void process()
        {
            // Fully qualified because this file has no using Game. The whole response is the
            // payload, and nothing is stored on the client.
            Game.GameEventManager.Instance.OnEvent(Game.GameEventEnum.FunctionOpen_Get, this.m_ProtoObj);
        }
    }
}
