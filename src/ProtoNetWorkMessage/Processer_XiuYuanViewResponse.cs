/*
 * Forwards the melt view reply unchanged as the payload of XiuYuan_MeltYuan_View; no manager
 * stores it, so the view data exists only in what listeners keep.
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
	public class Processer_XiuYuanViewResponse : ProcesserBase<ProtoMessage.XiuYuanViewResponse, Processer_XiuYuanViewResponse>
	{
		public const int ID = 236115;

		public Processer_XiuYuanViewResponse() { }

		public override void process()
		{
			GameEventManager.Instance.OnEvent<XiuYuanViewResponse>(GameEventEnum.XiuYuan_MeltYuan_View, m_ProtoObj);
           
        }
    }
}
