/*
 * Passes modelId, shop and time to FashionInfoManager.ReceiveFashionUnlock, then raises
 * Fashion_Refresh with true, where the info-list handler passes false.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 时装解锁返回
    /// </summary>
    public class Processer_FasionUnLockResponse : ProcesserBase<FashionUnLockResponse, Processer_FasionUnLockResponse>
    {
        public new const int ID = 212104;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionUnlock(m_ProtoObj.modelId, m_ProtoObj.shop, m_ProtoObj.time);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Refresh, true);
        }
    }
}
