/*
 * Handles the full pack list reply: the lingYuan field goes to RespPackList, then XiuYuan_PackList
 * is raised, the same event the add and remove replies use.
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
	public class Processer_XiuYuanPackListResponse : ProcesserBase<ProtoMessage.XiuYuanPackListResponse, Processer_XiuYuanPackListResponse>
	{
		public const int ID = 236104;

		public Processer_XiuYuanPackListResponse() { }

		public override void process()
		{
			XiuyuanManager.Instance.RespPackList(m_ProtoObj.lingYuan);
            GameEventManager.Instance.OnEvent(GameEventEnum.XiuYuan_PackList);           
		}
	}
}
