/*
 * Forwards the spirit pack-add response to FiveElementManager and, unlike most handlers here,
 * raises no event afterwards.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵拥有增加
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritPackAddResponse : ProcesserBase<FiveSpiritPackAddResponse, ProcesserFiveElement_FiveSpiritPackAddResponse>
    {
        public new const int ID = 227105;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritPackAdd(m_ProtoObj);
        }
    }
}
