/*
 * Forwards each ExamQuestionPushResponse to listeners, but under the ExamQuestionEntry event
 * rather than a name ending in Res; the message is the payload.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;

    public class Processer_ExamQuestionPushResponse : ProcesserBase<ExamQuestionPushResponse, Processer_ExamQuestionPushResponse>
    {
        public const int ID = 0x36f4d;

        public Processer_ExamQuestionPushResponse()
        {
        }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<ExamQuestionPushResponse>(GameEventEnum.ExamQuestionEntry, this.m_ProtoObj);
        }
    }
}
