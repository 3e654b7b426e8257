/*
 * Handles the worship lucky-draw reply by forwarding the decoded message as the WorshipLuckDraw
 * event payload; WorshipManager is not updated here.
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
	public class Processer_WorshipLuckDrawResponse : ProcesserBase<ProtoMessage.WorshipLuckDrawResponse, Processer_WorshipLuckDrawResponse>
	{
		public const int ID = 300007;

		public Processer_WorshipLuckDrawResponse() { }

		public override void process()
		{
			GameEventManager.Instance.OnEvent<WorshipLuckDrawResponse>(GameEventEnum.WorshipLuckDraw, m_ProtoObj); //发一个抽卡的消息
		}
	}
}
