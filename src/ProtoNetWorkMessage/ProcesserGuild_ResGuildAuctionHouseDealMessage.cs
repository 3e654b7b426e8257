/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:家族拍卖战绩列表回复
///前置条件：无          
///处理流程：界面显示
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildAuctionHouseDealMessage
    /// 家族拍卖战绩列表回复
    ///前置条件：无          
    ///处理流程：界面显示
    /// </summary>
    public class ProcesserGuild_ResGuildAuctionHouseDealMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildAuctionHouseDealMessage, ProcesserGuild_ResGuildAuctionHouseDealMessage>
    {
        /// <summary>
        /// Message number for the auction deal record list reply.
        /// </summary>
        public const int ID = 230048;

        public ProcesserGuild_ResGuildAuctionHouseDealMessage()
        {

        }

        public override void process()
        {
            // Stores the AuctionHouseDeal list (capitalised, unlike the other fields here) before
            // the event, so handlers of Guild_Auction_Record_Update read the new records.
            GuildInfoManager.instance.ReceiveGuildAuctionRecordList(this.m_ProtoObj.AuctionHouseDeal);
            // Raised with no payload.
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_Auction_Record_Update);
        }
    }
}
