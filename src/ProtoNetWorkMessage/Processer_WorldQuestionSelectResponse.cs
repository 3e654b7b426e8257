/*
 * Forwards the world-question select reply as the WorldQuestionSelectResponse event payload; the
 * message is neither stored nor changed here.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
namespace ProtoNetWorkMessage
{
	public class Processer_WorldQuestionSelectResponse : ProcesserBase<ProtoMessage.WorldQuestionSelectResponse, Processer_WorldQuestionSelectResponse>
	{
		public const int ID = 224103;

		public Processer_WorldQuestionSelectResponse() { }

		public override void process()
		{
			GameEventManager.Instance.OnEvent<WorldQuestionSelectResponse>(GameEventEnum.WorldQuestionSelectResponse, m_ProtoObj);
		}
	}
}
