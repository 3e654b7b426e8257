/*
 * Applies the spirit resolve response through FiveElementManager, then raises
 * FiveElement_SpiritArray_Resolve without arguments, so the event itself carries no result data.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵分解
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritResolveResponse : ProcesserBase<FiveSpiritResolveResponse, ProcesserFiveElement_FiveSpiritResolveResponse>
    {
        public new const int ID = 227109;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritResolve(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_Resolve);
        }
    }
}
