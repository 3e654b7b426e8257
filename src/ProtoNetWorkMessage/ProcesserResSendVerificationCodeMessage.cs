/*
 * Gives the verification code reply to LoginSystem before raising LoginVerificationCodeBack with
 * the same message, so LoginSystem has handled it before any listener reacts.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResSendVerificationCodeMessage : ProcesserBase<ResSendVerificationCodeMessage, ProcesserResSendVerificationCodeMessage>
    {
        public const int ID = 301010;

        public override void process()
        {
            LoginSystem.instance.ResponseVfCode(m_ProtoObj);

            GameEventManager.instance.OnEvent(GameEventEnum.LoginVerificationCodeBack, m_ProtoObj);
        }
    }
}
