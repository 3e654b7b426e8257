/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/03/07 21:06:36
/// Description:神武-穿戴消息
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GodPosInfoResponse
    /// </summary>
    public class Processer_GodPosInfoResponse : Util.Network.NetWorkMessage.ProcesserBase<GodPosInfoResponse, Processer_GodPosInfoResponse>
    {
        /// <summary>
        /// Message number for the god weapon equip response.
        /// </summary>
        public const int ID = 270102;

        public Processer_GodPosInfoResponse()
        {

        }

        public override void process()
        {
            // Calls the same method name as the info response, here with godPosInfo. Which
            // overload runs depends on that field's type.
            ShenWuManager.instance.ReceiveGodWeaponInfo(this.m_ProtoObj.godPosInfo);

            // Raises the same ShenWu_Info_Update event as the info response, so one listener
            // serves both messages.
            GameEventManager.instance.OnEvent(GameEventEnum.ShenWu_Info_Update);
        }
    }
}
