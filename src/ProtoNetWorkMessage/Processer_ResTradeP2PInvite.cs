/*
 * Opens the trade panel by name and passes it only the target's nickname from the message. Other
 * fields are not used here.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ResTradeP2PInvite : ProcesserBase<ResTradeP2PInvite, Processer_ResTradeP2PInvite>
    {
        public const int ID = 233002;

        public Processer_ResTradeP2PInvite()
        { 
        }

		public override void process()
		{
            UIFrameWork.UIManager.Instance.ShowUI("ui_trade_panel", m_ProtoObj.target.userNickName);
		}
    }
}
