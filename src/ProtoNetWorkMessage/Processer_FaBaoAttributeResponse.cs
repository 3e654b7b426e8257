/*
 * Passes only the ability field of the attribute response to FaBaoManager.ReceiveFaBaoAbility,
 * then raises FaBaoUpdate_Attribute with no argument.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝属性点强化
    /// </summary>
    public class Processer_FaBaoAttributeResponse : ProcesserBase<FaBaoAttributeResponse, Processer_FaBaoAttributeResponse>
    {
        public new const int ID = 239110;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveFaBaoAbility(m_ProtoObj.ability);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoUpdate_Attribute);
        }
    }
}
