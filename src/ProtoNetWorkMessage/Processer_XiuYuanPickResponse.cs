/*
 * Handles the pick reply by only raising XiuYuan_Pick with no payload; the message content is not
 * read and XiuyuanManager is not touched.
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
	public class Processer_XiuYuanPickResponse : ProcesserBase<ProtoMessage.XiuYuanPickResponse, Processer_XiuYuanPickResponse>
	{
		public const int ID = 236102;

		public Processer_XiuYuanPickResponse() { }

		public override void process()
		{
            GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_Pick);
        }
	}
}
