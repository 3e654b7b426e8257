/*
 * Stores the info list in FashionInfoManager, then raises Fashion_Refresh with false; the unlock
 * handler raises the same event with true.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 时装信息返回
    /// </summary>
    public class Processer_FashionInfoResponse : ProcesserBase<FashionInfoResponse, Processer_FashionInfoResponse>
    {
        public new const int ID = 212107;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionInfoList(m_ProtoObj.info);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Refresh, false);
        }
    }
}
