/*
 * Handles a single injection reply: it updates the hole, melt and level data, raises
 * XiuYuan_Injection with the hole data, then raises XiuYuan_HoleList.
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
	public class Processer_XiuYuanInjectionResponse : ProcesserBase<ProtoMessage.XiuYuanInjectionResponse, Processer_XiuYuanInjectionResponse>
	{
		public const int ID = 236103;

		public Processer_XiuYuanInjectionResponse() { }

		public override void process()
		{
			XiuyuanManager.Instance.RespHoleUpdate(m_ProtoObj.lingYuanHole);
			XiuyuanManager.Instance.RespMeltYuanUpdate(m_ProtoObj.lingYuanMelt);
			XiuyuanManager.Instance.RespLevelUpdate(m_ProtoObj.lingYuanLevel);
			// This is raised after all three updates, so the injection listener sees the stored
			// state; the hole list event follows.
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_Injection, m_ProtoObj.lingYuanHole);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_HoleList);
		}
	}
}
