/*
 * Closes the trade by hiding the trade panel by name. No field of the message is read.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ResTradeP2PClose : ProcesserBase<ResTradeP2PClose, Processer_ResTradeP2PClose>
    {
        public const int ID = 233009;

        public Processer_ResTradeP2PClose()
        { 
        }

		public override void process()
		{
            UIFrameWork.UIManager.Instance.HideUI("ui_trade_panel");
        }
    }
}
