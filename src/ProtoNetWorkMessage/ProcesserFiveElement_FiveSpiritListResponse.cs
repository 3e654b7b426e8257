/*
 * Hands the whole five-spirit list response to FiveElementManager, but the
 * FiveElement_FiveSpirit_List event carries only its currentModelId field, so listeners receive
 * just that one value.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵列表返回
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritListResponse : ProcesserBase<FiveSpiritListResponse, ProcesserFiveElement_FiveSpiritListResponse>
    {
        public new const int ID = 227101;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritList(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_FiveSpirit_List, m_ProtoObj.currentModelId);
        }
    }
}
