/*
 * Forwards the world-question list reply as the WorldQuestionListResponse event payload without
 * keeping a copy in any manager or changing it.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
namespace ProtoNetWorkMessage
{
	public class Processer_WorldQuestionListResponse : ProcesserBase<ProtoMessage.WorldQuestionListResponse, Processer_WorldQuestionListResponse>
	{
		public const int ID = 224102;

		public Processer_WorldQuestionListResponse() { }

		public override void process()
		{
			GameEventManager.Instance.OnEvent<WorldQuestionListResponse>(GameEventEnum.WorldQuestionListResponse, m_ProtoObj);
		}
	}
}
