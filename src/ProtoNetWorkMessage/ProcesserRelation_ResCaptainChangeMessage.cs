/*
 * Declares the handler for ResCaptainChangeMessage under ID 217113. Its process method takes no
 * action on the received message.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 队长移交
    /// </summary>
    public class ProcesserRelation_ResCaptainChangeMessage : ProcesserBase<ResCaptainChangeMessage, ProcesserRelation_ResCaptainChangeMessage>
    {
        public const int ID = 217113;

        public override void process()
        {
        }
    }
}
