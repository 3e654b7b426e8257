/*
 * Passes the kill-task reward message to the monster kill manager and then raises the kill count
 * changed event. The manager call runs first, so listeners run after it has received the message.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

/// <summary>
/// 击杀NPC任务完成
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResPracticeRewardMessage : ProcesserBase<ResPracticeRewardMessage, ProcesserResPracticeRewardMessage>
    {
        public const int ID = 215031;

        public ProcesserResPracticeRewardMessage() { }

		public override void process()
		{
            BaseManager<MonsterKillManager>.instance.ReceivePracticeRewardMessage(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MonsterKill_Number_Changed);
        }
    }
}
