/*
 * Forwards each ExamQuestionListResponse to listeners by raising ExamQuestionListRes with the
 * message as payload; the handler keeps no state of its own.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;

    public class Processer_ExamQuestionListResponse : ProcesserBase<ExamQuestionListResponse, Processer_ExamQuestionListResponse>
    {
        public const int ID = 0x36f4e;

        public Processer_ExamQuestionListResponse()
        {
        }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<ExamQuestionListResponse>(GameEventEnum.ExamQuestionListRes, this.m_ProtoObj);
        }
    }
}
