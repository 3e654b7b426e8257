/*
 * Forwards the pushed world question as the WorldQuestionPushResponse event payload; no manager
 * keeps it, so listeners take what they need from the event.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
namespace ProtoNetWorkMessage
{
	public class Processer_WorldQuestionPushResponse : ProcesserBase<ProtoMessage.WorldQuestionPushResponse, Processer_WorldQuestionPushResponse>
	{
		public const int ID = 224001;

		public Processer_WorldQuestionPushResponse() { }

		public override void process()
		{
			GameEventManager.Instance.OnEvent<WorldQuestionPushResponse>(GameEventEnum.WorldQuestionPushResponse, m_ProtoObj);
		}
	}
}
