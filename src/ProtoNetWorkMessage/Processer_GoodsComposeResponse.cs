/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:34:25
/// Description:合成返回
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GoodsComposeResponse
    /// 合成返回
    /// </summary>
    public class Processer_GoodsComposeResponse : Util.Network.NetWorkMessage.ProcesserBase<GoodsComposeResponse, Processer_GoodsComposeResponse>
    {
        /// <summary>
        /// Message number for the goods compose response.
        /// </summary>
        public const int ID = 229101;

        public Processer_GoodsComposeResponse()
        {

        }

        public override void process()
        {
            // Sends two separate payload values, modelId then num, so listeners of Goods_Compose
            // must take them in that order. Nothing is stored here.
            GameEventManager.instance.OnEvent(GameEventEnum.Goods_Compose, this.m_ProtoObj.modelId, this.m_ProtoObj.num);
        }
    }
}
