/*
 * Handles a pack removal reply: the whole message goes to RespPackListRemove, then
 * XiuYuan_PackList is raised so pack listeners see the change.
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
	public class Processer_XiuYuanPackRemoveResponse : ProcesserBase<ProtoMessage.XiuYuanPackRemoveResponse, Processer_XiuYuanPackRemoveResponse>
	{
		public const int ID = 236106;

		public Processer_XiuYuanPackRemoveResponse() { }

		public override void process()
		{
			XiuyuanManager.Instance.RespPackListRemove(m_ProtoObj);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_PackList);
		}
	}
}
