/*
 * Forwards the bounty task list message unchanged to the task manager's update method. This
 * handler raises no event and keeps no state.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    //  悬赏任务列表数据 
    public class ProcesserResOfferRewardListMessage : ProcesserBase<ResOfferRewardListMessage, ProcesserResOfferRewardListMessage>
    {
        public const int ID = 216105;

        public ProcesserResOfferRewardListMessage() { }
		public override void process()
		{
            BaseManager<TasksManager>.instance.UpInfoByMessage(m_ProtoObj);
        }
    }
}
