/*
 * This handler is registered for fight settings, but its process method does nothing, so the
 * message is received and discarded.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResFightSetMessage : ProcesserBase<ResFightSetMessage, ProcesserResFightSetMessage>
    {
        public const int ID = 214016;

        public ProcesserResFightSetMessage() { }
		public override void process()
		{
        }
    }
}
