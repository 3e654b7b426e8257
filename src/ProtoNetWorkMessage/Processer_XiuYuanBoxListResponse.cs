/*
 * Handles the box list reply by raising XiuYuan_RefineAnima with the message's lingYuan field and
 * true as arguments; nothing is stored in XiuyuanManager here.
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
	public class Processer_XiuYuanBoxListResponse : ProcesserBase<ProtoMessage.XiuYuanBoxListResponse, Processer_XiuYuanBoxListResponse>
	{
		public const int ID = 236114;

		public Processer_XiuYuanBoxListResponse() { }

		public override void process()
		{
            GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_RefineAnima, m_ProtoObj.lingYuan,true);

        }
	}
}
