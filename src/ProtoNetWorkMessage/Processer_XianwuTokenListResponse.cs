/*
 * Handles the full token list reply. It replaces XianWuManager.data with the message, then
 * recomputes and dispatches the XianWu red point. Finally it raises the open event and the list
 * event carrying the message.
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
	public class Processer_XianwuTokenListResponse : ProcesserBase<ProtoMessage.XianwuTokenListResponse, Processer_XianwuTokenListResponse>
	{
		public const int ID = 180002;

		public Processer_XianwuTokenListResponse() { }

		public override void process()
		{
			Debug.Log("服务器 仙武令牌列表更新:"+  m_ProtoObj.isOpen);
			// The token-one reply later edits this stored object in place.
			XianWuManager.Instance.data = m_ProtoObj;
			XianWuManager.Instance.CheckRed();
			BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.XianWu);

			GameEventManager.Instance.OnEvent(GameEventEnum.XianwuTokenOpen);

			GameEventManager.Instance.OnEvent<XianwuTokenListResponse>(GameEventEnum.XianwuTokenList,m_ProtoObj);
			
		}

	}
}
