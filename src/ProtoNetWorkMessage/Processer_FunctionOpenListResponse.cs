/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:40:14
/// Description:功能开启列表
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// FunctionOpenListResponse
    /// 功能开启列表
    /// </summary>
    public class Processer_FunctionOpenListResponse : Util.Network.NetWorkMessage.ProcesserBase<FunctionOpenListResponse, Processer_FunctionOpenListResponse>
    {
        /// <summary>
        /// Message number for the function-open list response.
        /// </summary>
        public const int ID = 222101;

        public Processer_FunctionOpenListResponse()
        {

        }

        public override void process()
        {
            // Replaces whatever FunctionOpening.ListMessages held with the functionOpen field. No
            // event is raised, so code that needs the list must read it itself.
            FunctionOpening.ListMessages = this.m_ProtoObj.functionOpen;
        }
    }
}
