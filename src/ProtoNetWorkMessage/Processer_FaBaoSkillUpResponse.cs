/*
 * Passes the skill upgrade response to FaBaoManager.ReSetFaBaoSkillUp, then raises FaBaoSkillUp
 * carrying the whole message, so listeners can read its fields directly.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝技能升级结果
    /// </summary>
    public class Processer_FaBaoSkillUpResponse : ProcesserBase<FaBaoSkillUpResponse, Processer_FaBaoSkillUpResponse>
    {
        public new const int ID = 239112;
        public override void process()
        {
            FaBaoManager.instance.ReSetFaBaoSkillUp(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoSkillUp, m_ProtoObj);
        }
    }
}
