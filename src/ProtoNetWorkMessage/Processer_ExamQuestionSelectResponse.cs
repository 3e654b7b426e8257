/*
 * Forwards each ExamQuestionSelectResponse to listeners by raising ExamQuestionSelectRes with the
 * message as payload; the handler keeps no state of its own.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;

    public class Processer_ExamQuestionSelectResponse : ProcesserBase<ExamQuestionSelectResponse, Processer_ExamQuestionSelectResponse>
    {
        public const int ID = 0x36f4f;

        public Processer_ExamQuestionSelectResponse()
        {
        }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<ExamQuestionSelectResponse>(GameEventEnum.ExamQuestionSelectRes, this.m_ProtoObj);
        }
    }
}
