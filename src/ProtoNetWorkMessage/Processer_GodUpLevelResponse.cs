/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/03/07 21:06:36
/// Description:神武升级消息
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GodUpLevelResponse
    /// </summary>
    public class Processer_GodUpLevelResponse : Util.Network.NetWorkMessage.ProcesserBase<GodUpLevelResponse, Processer_GodUpLevelResponse>
    {
        /// <summary>
        /// Message number for the god weapon level-up response.
        /// </summary>
        public const int ID = 270103;

        public Processer_GodUpLevelResponse()
        {

        }

        public override void process()
        {
            // The whole response goes to the manager, and no event is raised here, so any UI
            // update depends on ReceiveGodWeaponUpLevel.
            ShenWuManager.instance.ReceiveGodWeaponUpLevel(this.m_ProtoObj);
        }
    }
}
