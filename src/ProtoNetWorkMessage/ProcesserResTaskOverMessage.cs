/*
 * Ends a task given by model id. The task over event is raised first, before the task manager is
 * called with the same id. A log line and a one-shot completion sound follow the manager call.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class ProcesserResTaskOverMessage : ProcesserBase<ResTaskOverMessage, ProcesserResTaskOverMessage>
    {
        public const int ID = 216104;

        public ProcesserResTaskOverMessage() { }
		public override void process()
		{
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_Over, m_ProtoObj.taskModelID);
            UnityEngine.Debug.Log(string.Format("<color=#7f0000>任务完成，id = {0}</color>", m_ProtoObj.taskModelID));
            TasksManager.instance.OverTaskByMessage(m_ProtoObj.taskModelID);

            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.完成任务);
        }
    }
}
