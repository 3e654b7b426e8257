/*
 * Opens the reward receive panel by name and hands it the item data from the server message as its
 * argument.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

namespace ProtoNetWorkMessage
{
    public class ProcesserResGetRewardMessage : ProcesserBase<ResGetRewardMessage, ProcesserResGetRewardMessage>
    {
        public const int ID = 215033;

        public ProcesserResGetRewardMessage() { }
		public override void process()
		{
            UIFrameWork.UIManager.Instance.ShowUI("ui_award_receive_panel", m_ProtoObj.item);
        }
    }
}
