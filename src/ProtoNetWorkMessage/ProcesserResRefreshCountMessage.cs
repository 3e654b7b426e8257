/*
 * Raises the bounty task refresh count event with the server's current count as an int. No other
 * state is touched here.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class ProcesserResRefreshCountMessage : ProcesserBase<ResRefreshCountMessage, ProcesserResRefreshCountMessage>
    {
        public const int ID = 216008;

        public ProcesserResRefreshCountMessage() { }
		public override void process()
		{
            SingleInstance<GameEventManager>.instance.OnEvent<int>(GameEventEnum.Task_OfferCountRefresh, m_ProtoObj.curCount);
        }
    }
}
