/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:47:48
/// Description:友善度剩余的免死归来，本消息，和进出场消息一起发送（如果有玩家数据）。 客户端需判断玩家是否是免死归来玩家
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResIsRevengeMessage
    /// </summary>
    public class Processer_ResIsRevengeMessage : Util.Network.NetWorkMessage.ProcesserBase<ResIsRevengeMessage, Processer_ResIsRevengeMessage>
    {
        /// <summary>
        /// Message number for the revenge status message.
        /// </summary>
        public const int ID = 2500024;

        public Processer_ResIsRevengeMessage()
        {

        }

        public override void process()
        {
            // The whole message goes out as the Update_IsRevenge payload. Nothing is stored here,
            // so listeners must compare it with the players they already know.
            GameEventManager.instance.OnEvent(GameEventEnum.Update_IsRevenge, this.m_ProtoObj);
        }
    }
}
