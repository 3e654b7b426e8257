/*
 * Handles items added to the xiuyuan pack, first as tips and then as stored pack data.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using UIFrameWork;
using UI;
using Util;
using UnityEngine;
namespace ProtoNetWorkMessage
{
	public class Processer_XiuYuanPackAddResponse : ProcesserBase<ProtoMessage.XiuYuanPackAddResponse, Processer_XiuYuanPackAddResponse>
	{
		public const int ID = 236105;

		public Processer_XiuYuanPackAddResponse() { }

		public override void process()
		{
			// Tip items are built from the message before RespPackListAdd stores it, and the tips
			// event fires before the pack list event.
			List<ItemAttribute> info = XiuyuanManager.Instance.RespPackListTipsItem(m_ProtoObj);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_PackAdd, info);

			XiuyuanManager.Instance.RespPackListAdd(m_ProtoObj);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_PackList);
		}
	}
}
