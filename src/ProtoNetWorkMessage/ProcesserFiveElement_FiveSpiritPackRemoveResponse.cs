/*
 * Forwards the spirit pack-remove response to FiveElementManager.ReceiveFiveSpiritPacRemove and
 * raises no event, unlike the pack-list handler.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 五行精灵拥有精灵删除
    /// </summary>
    public class ProcesserFiveElement_FiveSpiritPackRemoveResponse : ProcesserBase<FiveSpiritPackRemoveResponse, ProcesserFiveElement_FiveSpiritPackRemoveResponse>
    {
        public new const int ID = 227011;
        public override void process()
        {
            FiveElementManager.instance.ReceiveFiveSpiritPacRemove(m_ProtoObj);
        }
    }
}
