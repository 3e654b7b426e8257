/*
 * Passes the response's isHide flag to FaBaoManager.ReceiveFaBaoHide, then raises FaBaoToggle with
 * no argument, so the event carries no data of its own.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 是否显示法宝
    /// </summary>
    public class Processer_FaBaoHideResponse : ProcesserBase<FaBaoHideResponse, Processer_FaBaoHideResponse>
    {
        public new const int ID = 239102;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveFaBaoHide(m_ProtoObj.isHide);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoToggle);
        }
    }
}
