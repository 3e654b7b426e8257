/*
 * Handles the token upgrade reply: it logs, then shows a simple tips panel with language text
 * 50010554 and an empty callback; no state or event changes here.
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
	public class Processer_XianwuTokenOpenResponse : ProcesserBase<ProtoMessage.XianwuTokenOpenResponse, Processer_XianwuTokenOpenResponse>
	{
		public const int ID = 180008;

		public Processer_XianwuTokenOpenResponse() { }

		public override void process()
		{

			Debug.Log("支付完成，成功进阶仙武令牌");
            UITipsPanel.DoSimple(Helper.GetLanguage(50010554), false, b => { });
                    
		}

	}
}
