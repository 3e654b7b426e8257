/*
 * Forwards each ExamQuestionFinishResponse to listeners by raising ExamQuestionFinishRes with the
 * message as payload; the handler keeps no state of its own.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;

    public class Processer_ExamQuestionFinishResponse : ProcesserBase<ExamQuestionFinishResponse, Processer_ExamQuestionFinishResponse>
    {
        public const int ID = 0x36f52;

        public Processer_ExamQuestionFinishResponse()
        {
        }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<ExamQuestionFinishResponse>(GameEventEnum.ExamQuestionFinishRes, this.m_ProtoObj);
        }
    }
}
