/*
 * Passes the skill update push to FaBaoManager.ReSetFaBaoAdd, then raises FaBaoSkillAdd carrying
 * the whole message, so listeners can read its fields directly.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝技能获得推送
    /// </summary>
    public class Processer_FaBaoSkillUpdateResponse : ProcesserBase<FaBaoSkillUpdateResponse, Processer_FaBaoSkillUpdateResponse>
    {
        public new const int ID = 239113;
        public override void process()
        {
            FaBaoManager.instance.ReSetFaBaoAdd(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoSkillAdd, m_ProtoObj);
        }
    }
}
