/*
 * Handles a single token task update: the one task goes to UpdateTaskData, the name also used for
 * the list, then XianwuTokenTaskList is raised with a XianwuTokenTaskOneResponse payload.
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
	public class Processer_XianwuTokenTaskOneResponse : ProcesserBase<ProtoMessage.XianwuTokenTaskOneResponse, Processer_XianwuTokenTaskOneResponse>
	{
		public const int ID = 180006;

		public Processer_XianwuTokenTaskOneResponse() { }

		public override void process()
		{
			//更新仙武令牌任务

			Debug.Log("更新仙武令牌任务 单一任务");
			XianWuManager.Instance.UpdateTaskData(m_ProtoObj.xianwuTokenTask);
			GameEventManager.Instance.OnEvent<XianwuTokenTaskOneResponse>(GameEventEnum.XianwuTokenTaskList, m_ProtoObj);

		}

	}
}
