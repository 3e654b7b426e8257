/*
 * Handles the big-battle list reply: XiuXianBigBattleManager receives the message first, then
 * XiuXianBigBattle is raised without a payload, so listeners read from the manager.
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
	public class Processer_XiuXianBigBattleListResponse : ProcesserBase<ProtoMessage.XiuXianBigBattleListResponse, Processer_XiuXianBigBattleListResponse>
	{
		public const int ID = 310005;

		public Processer_XiuXianBigBattleListResponse() { }

		public override void process()
		{
			XiuXianBigBattleManager.instance.ReceiverResponse(m_ProtoObj);
			GameEventManager.instance.OnEvent(GameEventEnum.XiuXianBigBattle);
		}
	}
}
