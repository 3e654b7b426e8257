/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/03/07 21:06:36
/// Description:神武信息消息
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GodInfoResponse
    /// 神武信息消息
    /// </summary>
    public class Processer_GodInfoResponse : Util.Network.NetWorkMessage.ProcesserBase<GodInfoResponse, Processer_GodInfoResponse>
    {
        /// <summary>
        /// Message number for the god weapon info response; the god weapon messages use 2701xx.
        /// </summary>
        public const int ID = 270101;

        public Processer_GodInfoResponse()
        {

        }

        public override void process()
        {
            // Only the info field is passed. It is stored before the event, so ShenWu_Info_Update
            // handlers read the new data.
            ShenWuManager.instance.ReceiveGodWeaponInfo(this.m_ProtoObj.info);
            // Raised with no payload.
            GameEventManager.instance.OnEvent(GameEventEnum.ShenWu_Info_Update);
        }
    }
}
