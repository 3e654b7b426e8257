/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/03/07 21:06:36
/// Description:神武升星消息
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GodUpStarResponse
    /// </summary>
    public class Processer_GodUpStarResponse : Util.Network.NetWorkMessage.ProcesserBase<GodUpStarResponse, Processer_GodUpStarResponse>
    {
        /// <summary>
        /// Message number for the god weapon star-up response.
        /// </summary>
        public const int ID = 270104;

        public Processer_GodUpStarResponse()
        {

        }

        public override void process()
        {
            // Hands over the whole response and raises no event here, so any refresh after a
            // star-up depends on the manager.
            ShenWuManager.instance.ReceiveGodWeaponUpStar(this.m_ProtoObj);
        }
    }
}
