/*
 * Handles the attendance list reply: the message is handed to VipManager first, then SignInList is
 * raised, so listeners read the list after it is stored.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;

namespace ProtoNetWorkMessage
{
    public class Processer_AttendanceListResponse : ProcesserBase<ProtoMessage.AttendanceListResponse, Processer_AttendanceListResponse>
    {
        public const int ID = 150007;

        public Processer_AttendanceListResponse() { }

        public override void process()
        {
            VipManager.Instance.ReceiveAttendanceList(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.SignInList);
        }
    }
}
