/*
 * Handles a single token progress reply by copying its exp and level onto the stored list object,
 * then refreshing and dispatching the red point and raising XianwuTokenOne.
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
	public class Processer_XianwuTokenOneResponse : ProcesserBase<ProtoMessage.XianwuTokenOneResponse, Processer_XianwuTokenOneResponse>
	{
		public const int ID = 180003;

		public Processer_XianwuTokenOneResponse() { }

		public override void process()
		{
			// data is the object set by the list reply; the assignments below change it in place
			// rather than replacing it.
			XianwuTokenListResponse allXianWu = XianWuManager.Instance.data;
			allXianWu.exp = m_ProtoObj.exp;
			allXianWu.level = m_ProtoObj.level;
            XianWuManager.Instance.CheckRed();
            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.XianWu);
            GameEventManager.Instance.OnEvent<XianwuTokenOneResponse>(GameEventEnum.XianwuTokenOne, m_ProtoObj);
		}

	}
}
