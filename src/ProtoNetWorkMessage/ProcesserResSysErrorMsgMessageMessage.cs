/*
 * Handles a server error report. One listed error code first logs an error and closes the account.
 * Then, for every code, the notice panel shows the message, WaitForResponse is released, and
 * DisconnectHelper receives the code.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResSysErrorMsgMessageMessage : ProcesserBase<ResSysErrorMsgMessage,
        ProcesserResSysErrorMsgMessageMessage>
    {
        public const int ID = 201105;

        public override void process()
        {
            switch (m_ProtoObj.errorCode)
            {
                // This is the only code that gets extra handling. Every other code goes straight
                // to the common steps below.
                case 465:
                    DebugHelper.LogError(
                        "非法操作被封号 " + m_ProtoObj.errorCode, DebugTypeEnum.Base);
                    DisconnectHelper.Instance.Disconnect.CloseAccount();
                    break;
            }


            UIManager.Instance.ShowUI("ui_notice_panel", m_ProtoObj);

            WaitForResponse.Release();

            DisconnectHelper.Instance.ReceiveServerError(m_ProtoObj.errorCode);

            DebugHelper.Log("ResSysErrorMsgMessage", DebugTypeEnum.Base);
        }
    }
}
