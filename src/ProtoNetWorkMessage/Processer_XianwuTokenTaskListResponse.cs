/*
 * Handles the token task list reply: taskList goes to XianWuManager.UpdateTaskData, then the list
 * event is raised.
 */
using Game;
using ProtoMessage;
using UI;
using Util;
using Util.Network.NetWorkMessage;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
	public class Processer_XianwuTokenTaskListResponse : ProcesserBase<ProtoMessage.XianwuTokenTaskListResponse, Processer_XianwuTokenTaskListResponse>
	{
		public const int ID = 180005;

		public Processer_XianwuTokenTaskListResponse() { }

		public override void process()
		{
			//更新仙武令牌任务

			Debug.Log("更新仙武令牌任务");
			XianWuManager.Instance.UpdateTaskData(m_ProtoObj.taskList);
			// The single-task reply raises this same event id with a XianwuTokenTaskOneResponse
			// payload, so listeners can receive either type.
			GameEventManager.Instance.OnEvent<XianwuTokenTaskListResponse>(GameEventEnum.XianwuTokenTaskList, m_ProtoObj);
			
		}

	}
}
