/*
 * Handles the melt reply: it stores the melt data and raises XiuYuan_HoleList, then raises
 * MoveTips with the localized text for language id 50010555.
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
	public class Processer_XiuYuanMeltYuanResponse : ProcesserBase<ProtoMessage.XiuYuanMeltYuanResponse, Processer_XiuYuanMeltYuanResponse>
	{
		public const int ID = 236110;

		public Processer_XiuYuanMeltYuanResponse() { }

		public override void process()
		{
			XiuyuanManager.Instance.RespMeltYuanUpdate(m_ProtoObj.lingYuanMelt);
			GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_HoleList);
			GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010555));
		}
	}
}
