/*
 * Passes the server's password retrieval reply to LoginSystem's ResponseForget. It raises no event
 * and changes no other state.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResRetrievePasswordMessage : ProcesserBase<ResRetrievePasswordMessage, ProcesserResRetrievePasswordMessage>
    {
        public const int ID = 301014;

        public override void process()
        {
            LoginSystem.instance.ResponseForget(this.m_ProtoObj);
        }
    }
}
