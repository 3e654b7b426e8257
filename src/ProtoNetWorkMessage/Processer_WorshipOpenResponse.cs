/*
 * Handles the worship open reply without reading the message: it marks worship as open, adds the
 * current scene map id as a worship area, logs that id, then raises WorshipOpen.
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
	public class Processer_WorshipOpenResponse : ProcesserBase<ProtoMessage.WorshipOpenResponse, Processer_WorshipOpenResponse>
	{
		public const int ID = 300010;
		public Processer_WorshipOpenResponse() { }
		public override void process()
		{
			WorshipManager.instance.isOpenWorship = true;
			WorshipManager.instance.AddWorshipArea(SceneManager.instance.CurSceneMapId);
			Debug.LogError("WorshipOpenRes "+ SceneManager.instance.CurSceneMapId);
			GameEventManager.Instance.OnEvent(GameEventEnum.WorshipOpen);
		}
	}
}
