/*
 * Hands the whole FaBao info response to FaBaoManager.ReceiveFaBaoInfo, then raises the generic
 * FaBaoUpdate event with no argument.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝信息
    /// </summary>
    public class Processer_FaBaoInfoResponse : ProcesserBase<FaBaoInfoResponse, Processer_FaBaoInfoResponse>
    {
        public new const int ID = 239001;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveFaBaoInfo(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoUpdate);
        }
    }
}
