/*
 * Gives the registration reply to LoginSystem first, then shows a move tip whose text comes from
 * the language table, whatever the reply contains.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResRegisterUserMessage : ProcesserBase<ResRegisterUserMessage, ProcesserResRegisterUserMessage>
    {
        public const int ID = 301008;

        public override void process()
        {
            LoginSystem.Instance.ResponseRegister(m_ProtoObj);

            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010548));
        }
    }
}
