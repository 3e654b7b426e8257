/*
 * Handles the full hole list reply: the hole, level and melt parts go to their XiuyuanManager
 * handlers in that order, and XiuYuan_HoleList is raised once, after all three are stored.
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
	public class Processer_XiuYuanHoleListResponse : ProcesserBase<ProtoMessage.XiuYuanHoleListResponse, Processer_XiuYuanHoleListResponse>
	{
		public const int ID = 236108;

		public Processer_XiuYuanHoleListResponse() { }

		public override void process()
		{
			XiuyuanManager.Instance.RespHoleList(m_ProtoObj.lingYuanHole);
			XiuyuanManager.Instance.RespLevelUpList(m_ProtoObj.lingYuanLevel);
			XiuyuanManager.Instance.RespMeltYuanUpdate(m_ProtoObj.lingYuanMelt);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_HoleList);
		}
	}
}
