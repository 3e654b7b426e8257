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

    /// <summary>The eight-diagrams wheel's state (draws left, multiplier, times, lit slots): kept by ActivityManager, and the
    /// wheel and its red point redraw.</summary>
    public class ProcesserActivity_EightDiagramsResponse : ProcesserBase<EightDiagramsResponse, ProcesserActivity_EightDiagramsResponse>
    {
        public const int ID = 220012;

        public override void process()
        {
            BaseManager<Game.ActivityManager>.Instance.ReceiveEightDiagrams(m_ProtoObj);
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.Activity_EightDiagrams);
        }
    }

    /// <summary>A draw of the wheel: the slot it stops on and what it gives, handed to the spinning wheel.</summary>
    public class ProcesserActivity_EightDiagramsLuckDrawResponse : ProcesserBase<EightDiagramsLuckDrawResponse, ProcesserActivity_EightDiagramsLuckDrawResponse>
    {
        public const int ID = 220014;

        public override void process()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.Activity_EightDiagrams_LuckDraw, m_ProtoObj);
        }
    }
}
