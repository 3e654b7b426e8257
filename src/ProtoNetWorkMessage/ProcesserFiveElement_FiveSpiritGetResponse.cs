/*
 * Passes the five-spirit get response to FiveElementManager, then raises
 * FiveElement_FiveSpirit_Get carrying the whole message; the manager call always comes before the
 * event.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵获得
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritGetResponse : ProcesserBase<FiveSpiritGetResponse, ProcesserFiveElement_FiveSpiritGetResponse>
    {
        public new const int ID = 227103;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritGet(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_FiveSpirit_Get, m_ProtoObj);
        }
    }
}
