/*
 * Opens the announcement panel and hands it the whole ResNoticeMessage. All display logic lives in
 * the panel.
 */
namespace ProtoNetWorkMessage
{
    using ProtoMessage;
    using Util.Network.NetWorkMessage;
    using UI;
    using UIFrameWork;

    /// <summary>
    /// 自动弹框消息
    /// </summary>
    public class ProcesserResNoticeMessage : ProcesserBase<ResNoticeMessage, ProcesserResNoticeMessage>
    {
        public const int ID = 201108;
        public override void process()
        {
            UIManager.instance.ShowUI(UIPrefab.ANNOUNCE_PANEL , m_ProtoObj);
        }
    }
}
