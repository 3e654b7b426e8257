/*
 * Two red-point handlers. ID 201110 passes a full ResTrackPointMessage to
 * RedPointsDataManager.UpdateData, and ID 201111 passes a single-point ResUpdateTrackPointMessage
 * to UpdateSingleData. Neither handler reads any message field itself.
 */
namespace ProtoNetWorkMessage
{
    using Util;
    using ProtoMessage;
    using Util.Network.NetWorkMessage;

    /// <summary>
    /// 红点数推送679
    /// </summary>
    public class ProcesserResTrackPointMessage : ProcesserBase<ResTrackPointMessage, ProcesserResTrackPointMessage>
    {
        public const int ID = 201110;
        public override void process()
        {
            RedPointsDataManager.Instance.UpdateData(m_ProtoObj);
        }
    }

    /// <summary>
    /// 单个红点数推送679
    /// </summary>
    public class ProcesserResUpdateTrackPointMessage : ProcesserBase<ResUpdateTrackPointMessage, ProcesserResUpdateTrackPointMessage>
    {
        public const int ID = 201111;
        public override void process()
        {
            RedPointsDataManager.Instance.UpdateSingleData(m_ProtoObj);
        }
    }
}
