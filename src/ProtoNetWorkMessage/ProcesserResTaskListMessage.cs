/*
 * Builds task data from the full task list sent by the server. It then raises the task add event
 * with the same list, so listeners run after the manager call.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    //  接受任务列表数据 
    public class ProcesserResTaskListMessage : ProcesserBase<ResTaskListMessage, ProcesserResTaskListMessage>
    {
        public const int ID = 216101;

        public ProcesserResTaskListMessage() { }
		public override void process()
		{
            BaseManager<TasksManager>.instance.CreateTaskDataByMessage(m_ProtoObj.taskInfos);

            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_Add, m_ProtoObj.taskInfos);
        }
    }
}
