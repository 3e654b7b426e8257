/*
 * Passes only the faBaoSoulBead field to FaBaoManager.ReceiveFaBaoSoul, then raises the generic
 * FaBaoUpdate event, the same one the info handler raises.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝强化器魂结果推送
    /// </summary>
    public class Processer_FaBaoSoulBeadResponse : ProcesserBase<FaBaoSoulBeadResponse, Processer_FaBaoSoulBeadResponse>
    {
        public new const int ID = 239103;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveFaBaoSoul(m_ProtoObj.faBaoSoulBead);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoUpdate);
        }
    }
}
