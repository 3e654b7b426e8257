/*
 * Forwards each ExamQuestionJoinResponse to listeners by raising ExamQuestionJoinRes with the
 * message as payload; the handler keeps no state of its own.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;

    public class Processer_ExamQuestionJoinResponse : ProcesserBase<ExamQuestionJoinResponse, Processer_ExamQuestionJoinResponse>
    {
        public const int ID = 0x36f51;

        public Processer_ExamQuestionJoinResponse()
        {
        }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<ExamQuestionJoinResponse>(GameEventEnum.ExamQuestionJoinRes, this.m_ProtoObj);
        }
    }
}
