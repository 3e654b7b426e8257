/*
 * Opens the queue panel and passes it the wait-login message, so the panel receives the queue data
 * the server sent.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResWaitLoginMessage : ProcesserBase<ResWaitLoginMessage, ProcesserResWaitLoginMessage>
    {
        public const int ID = 213109;

        public override void process()
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_queue_panel", m_ProtoObj);
        }
    }
}
