/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:家族拍卖列表回复
///前置条件：无          
///处理流程：客户端保存拍卖信息，通知界面刷新拍卖列表
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildAuctionHouseMessage
    /// 家族拍卖列表回复
    ///前置条件：无          
    ///处理流程：客户端保存拍卖信息，通知界面刷新拍卖列表
    /// </summary>
    public class ProcesserGuild_ResAuctionHouseMessage : Util.Network.NetWorkMessage.ProcesserBase<global::ProtoMessage.ResGuildAuctionHouseMessage, ProcesserGuild_ResAuctionHouseMessage>
    {
        /// <summary>
        /// Message number for the guild auction list reply.
        /// </summary>
        public const int ID = 230044;

        public ProcesserGuild_ResAuctionHouseMessage()
        {

        }

        public override void process()
        {
            // Stores auctionHouseList first, so the list is already in GuildInfoManager when the
            // event below fires.
            GuildInfoManager.instance.ReceiveGuildAuctionItemList(this.m_ProtoObj.auctionHouseList);
            // The payload is auctionHouseTime, sent as a long, not the list. Listeners get the
            // item list from the manager and the time value from the event.
            GameEventManager.instance.OnEvent<long>(GameEventEnum.Guild_Auction_Item_List_Update, this.m_ProtoObj.auctionHouseTime);
        }
    }
}
