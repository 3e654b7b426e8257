/*
 * Forwards the world-question finish reply unchanged as the payload of WorldQuestionFinishRes;
 * nothing is stored here, so listeners get it only through the event.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
namespace ProtoNetWorkMessage
{
	public class Processer_WorldQuestionFinishResponse : ProcesserBase<ProtoMessage.WorldQuestionFinishResponse, Processer_WorldQuestionFinishResponse>
	{
		public const int ID = 224105;

		public Processer_WorldQuestionFinishResponse() { }

		public override void process()
		{
			GameEventManager.Instance.OnEvent<WorldQuestionFinishResponse>(GameEventEnum.WorldQuestionFinishRes, m_ProtoObj);
		}
	}
}
