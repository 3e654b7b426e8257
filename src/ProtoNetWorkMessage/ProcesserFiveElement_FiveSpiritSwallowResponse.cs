/*
 * Applies the spirit swallow response through FiveElementManager, then raises
 * FiveElement_SpiritArray_Swallow without arguments, so the event itself carries none of the
 * response's data.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵吞噬
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritSwallowResponse : ProcesserBase<FiveSpiritSwallowResponse, ProcesserFiveElement_FiveSpiritSwallowResponse>
    {
        public new const int ID = 227108;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritSwallow(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_Swallow);
        }
    }
}
