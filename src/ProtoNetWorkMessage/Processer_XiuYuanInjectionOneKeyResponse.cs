/*
 * Handles the one-key injection reply: it updates the hole, melt and level data in XiuyuanManager,
 * then raises XiuYuan_HoleList. Unlike the single injection reply, it raises no XiuYuan_Injection
 * event.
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
	public class Processer_XiuYuanInjectionOneKeyResponse : ProcesserBase<ProtoMessage.XiuYuanInjectionOneKeyResponse, Processer_XiuYuanInjectionOneKeyResponse>
	{
		public const int ID = 236112;

		public Processer_XiuYuanInjectionOneKeyResponse() { }

		public override void process()
		{

			XiuyuanManager.Instance.RespHoleUpdate(m_ProtoObj.lingYuanHole);
			XiuyuanManager.Instance.RespMeltYuanUpdate(m_ProtoObj.lingYuanMelt);
			XiuyuanManager.Instance.RespLevelUpdate(m_ProtoObj.lingYuanLevel);

			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_HoleList);
		}
	}
}
