/*
 * Handles the VIP reply: it stores the message as VipManager.vipRes, recomputes the month-card
 * red-point data, dispatches the MonthCard red check, then raises VipList with the message.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;

namespace ProtoNetWorkMessage
{
    public class Processer_VipResponse : ProcesserBase<ProtoMessage.VipResponse, Processer_VipResponse>
    {
        public const int ID = 150010;

        public Processer_VipResponse() { }

        public override void process()
        {
            VipManager.Instance.vipRes = m_ProtoObj;

            VipManager.Instance.MonthCardRedData();
            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.MonthCard);

            GameEventManager.Instance.OnEvent<VipResponse>(GameEventEnum.VipList, m_ProtoObj);
        }
    }
}
