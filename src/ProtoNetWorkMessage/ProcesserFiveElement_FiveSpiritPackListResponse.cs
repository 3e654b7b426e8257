/*
 * Passes only the spirit field of the pack-list response to FiveElementManager, then raises
 * FiveElement_SpiritArray_PackList with no argument, so the event signals the change but carries
 * no data.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵拥有列表返回
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritPackListResponse : ProcesserBase<FiveSpiritPackListResponse, ProcesserFiveElement_FiveSpiritPackListResponse>
    {
        public new const int ID = 227102;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritPackList(m_ProtoObj.spirit);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackList);
        }
    }
}
