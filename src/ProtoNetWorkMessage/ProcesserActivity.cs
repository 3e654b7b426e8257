using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// The activity calendar's answers: the list of one activity type, one changed activity, and the
    /// activity-point chests, each handed to ActivityData.
    /// </summary>
    public class ProcesserActivity_ActivityListResponse : ProcesserBase<ActivityListResponse, ProcesserActivity_ActivityListResponse>
    {
        public const int ID = 220002;

        public override void process()
        {
            BaseManager<ActivityData>.Instance.AllActivitys(m_ProtoObj);
        }
    }

    public class ProcesserActivity_ActivityResponse : ProcesserBase<ActivityResponse, ProcesserActivity_ActivityResponse>
    {
        public const int ID = 220009;

        public override void process()
        {
            BaseManager<ActivityData>.Instance.UpdateSingleData(m_ProtoObj);
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.ActivityItem_Update, m_ProtoObj);
        }
    }

    public class ProcesserActivity_ActivityTheChestListResponse : ProcesserBase<ActivityTheChestListResponse, ProcesserActivity_ActivityTheChestListResponse>
    {
        public const int ID = 220006;

        public override void process()
        {
            BaseManager<ActivityData>.Instance.ReceiveChestList(m_ProtoObj);
        }
    }
}
