/*
 * Passes modelId and isEquip to FashionInfoManager.ReceiveFashionPut, then raises
 * Fashion_Put_Refresh with no argument once the manager has been updated.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 时装穿戴返回
    /// </summary>
    public class Processer_FashionPutResponse : ProcesserBase<FashionPutResponse, Processer_FashionPutResponse>
    {
        public new const int ID = 212105;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionPut(m_ProtoObj.modelId, m_ProtoObj.isEquip);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Put_Refresh);
        }
    }
}
