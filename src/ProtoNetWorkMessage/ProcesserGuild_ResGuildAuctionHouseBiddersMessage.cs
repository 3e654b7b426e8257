/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:参与家族拍卖返回
///前置条件：无          
///处理流程：客户端根据返回通知界面参与拍卖成功
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildAuctionHouseBiddersMessage
    /// 参与家族拍卖返回
    ///前置条件：无          
    ///处理流程：客户端根据返回通知界面参与拍卖成功
    /// </summary>
    public class ProcesserGuild_ResGuildAuctionHouseBiddersMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildAuctionHouseBiddersMessage, ProcesserGuild_ResGuildAuctionHouseBiddersMessage>
    {
        /// <summary>
        /// Message number for the auction bid reply.
        /// </summary>
        public const int ID = 230046;

        public ProcesserGuild_ResGuildAuctionHouseBiddersMessage()
        {

        }

        public override void process()
        {
            // The item is stored whatever the status is, including when status is not 1 or the
            // item is null.
            GuildInfoManager.instance.ReceiverGuildAuctionBid(this.m_ProtoObj.item);
            // The event fires only for status 1 with a non-null item. The null check also guards
            // the price read on the next line.
            if (this.m_ProtoObj.status == 1 && this.m_ProtoObj.item != null)
            {
                GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Auction_Bid_Update, this.m_ProtoObj.item.price);
            }
        }
    }
}
