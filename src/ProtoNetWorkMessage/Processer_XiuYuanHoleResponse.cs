/*
 * Handles a single hole reply: only the hole data goes to RespHoleUpdate, then the same
 * XiuYuan_HoleList event as the full list reply is raised.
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
	public class Processer_XiuYuanHoleResponse : ProcesserBase<ProtoMessage.XiuYuanHoleResponse, Processer_XiuYuanHoleResponse>
	{
		public const int ID = 236109;

		public Processer_XiuYuanHoleResponse() { }

		public override void process()
		{
			XiuyuanManager.Instance.RespHoleUpdate(m_ProtoObj.lingYuanHole);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_HoleList);
		}
	}
}
