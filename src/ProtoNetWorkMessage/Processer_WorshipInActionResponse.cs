/*
 * Handles the worship-in-action reply: it replaces WorshipManager.response with the new message,
 * then raises WorshipUpdate with no payload, so listeners read the state from that field.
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
	public class Processer_WorshipInActionResponse : ProcesserBase<ProtoMessage.WorshipInActionResponse, Processer_WorshipInActionResponse>
	{
		public const int ID = 300001;
		public Processer_WorshipInActionResponse() { }
		public override void process()
		{
			WorshipManager.instance.response = m_ProtoObj;
			GameEventManager.Instance.OnEvent(GameEventEnum.WorshipUpdate);


		}
	}
}
