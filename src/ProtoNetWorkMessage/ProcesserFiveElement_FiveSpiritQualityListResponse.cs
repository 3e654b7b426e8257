/*
 * Passes the whole quality-list response to FiveElementManager, then raises
 * FiveElement_SpiritArray_Quality with no argument; the manager is updated before the event fires.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵品质强化
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritQualityListResponse : ProcesserBase<FiveSpiritQualityListResponse, ProcesserFiveElement_FiveSpiritQualityListResponse>
    {
        public new const int ID = 227107;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritQualityList(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_Quality);
        }
    }
}
