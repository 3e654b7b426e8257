/*
 * Handles the privilege-time reply: the message is stored on PlayerManager, then OpenPrivilegeTime
 * is raised.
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
	public partial class WelfareMessage
	{
		public class Processer_OpenPrivilegeTimeResponse : ProcesserBase<ProtoMessage.OpenPrivilegeTimeResponse, Processer_OpenPrivilegeTimeResponse>
		{
			public const int ID = 150035;

			public Processer_OpenPrivilegeTimeResponse() { }

			public override void process()
			{
				//开启游戏特权时间   首次登陆游戏 会发送一次


                PlayerManager.instance.SetOpenPrivilegeTimeResponse(m_ProtoObj);
                // The event follows the store, so listeners that read PlayerManager get the new
                // privilege time.
                GameEventManager.Instance.OnEvent(GameEventEnum.OpenPrivilegeTime);
			}

		}
	}
}
