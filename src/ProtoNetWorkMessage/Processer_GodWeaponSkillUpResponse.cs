/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/03/07 21:06:36
/// Description:神武技能升级返回
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GodWeaponSkillUpResponse
    /// </summary>
    public class Processer_GodWeaponSkillUpResponse : Util.Network.NetWorkMessage.ProcesserBase<GodSkillUpResponse, Processer_GodWeaponSkillUpResponse>
    {
        /// <summary>
        /// Message number for the god weapon skill level-up reply; the message type is
        /// GodSkillUpResponse.
        /// </summary>
        public const int ID = 270106;

        public Processer_GodWeaponSkillUpResponse()
        {

        }

        public override void process()
        {
            // The whole response goes to ShenWuManager. No event is raised in this handler.
            ShenWuManager.instance.ReceiveGodWeaponSkillUp(this.m_ProtoObj);
        }
    }
}
