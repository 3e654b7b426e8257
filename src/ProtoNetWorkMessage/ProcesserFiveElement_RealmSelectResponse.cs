/*
 * Applies the realm-select response through FiveElementManager, then raises
 * FiveElement_Start_Select carrying only the message's type field rather than the whole message.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求境界开启
    /// </summary>
    public class ProcesserFiveElement_RealmSelectResponse : ProcesserBase<RealmSelectResponse, ProcesserFiveElement_RealmSelectResponse>
    {
        public new const int ID = 227112;
        public override void process()
        {
            FiveElementManager.instance.ReceiveRealmSelect(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_Start_Select, m_ProtoObj.type);
        }
    }
}
