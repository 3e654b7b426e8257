/*
 * Holds the auction house reply: message identifier, a repeated list of GuildAuctionItem entries
 * and a 64-bit time value, with unknown wire fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildAuctionHouseMessage")]
    public class ResGuildAuctionHouseMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same value as the DefaultValue, which the serializer skips on write.
        /// </summary>
        private MID _msgID = MID.ResGuildAuctionHouse;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildAuctionHouse)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Never null since it is created here and readonly; the deserializer fills it through the
		/// getter, adding one item per repeated field 2 entry.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GuildAuctionItem> _auctionHouseList = new global::System.Collections.Generic.List<GuildAuctionItem>();
		[global::ProtoBuf.ProtoMember(2, Name = "auctionHouseList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GuildAuctionItem> auctionHouseList
		{
			get { return _auctionHouseList; }
		}

		private long _auctionHouseTime;
		/// <summary>
		/// A 64-bit value sent as a varint; 0 equals the DefaultValue and is omitted, so a missing
		/// time reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "auctionHouseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long auctionHouseTime
		{
			get { return _auctionHouseTime; }
			set { _auctionHouseTime = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
