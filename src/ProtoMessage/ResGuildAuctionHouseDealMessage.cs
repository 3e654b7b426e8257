/*
 * Serializes the deal reply: the message identifier followed by a repeated list of
 * GuildAuctionHouseDeal entries, with unknown wire fields kept for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildAuctionHouseDealMessage")]
    public class ResGuildAuctionHouseDealMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildAuctionHouseDeal;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildAuctionHouseDeal)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Created once and readonly, so it is never null; deserialization appends each decoded
		/// entry to this instance, and an empty list writes nothing, reading back as an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GuildAuctionHouseDeal> _AuctionHouseDeal = new global::System.Collections.Generic.List<GuildAuctionHouseDeal>();
		[global::ProtoBuf.ProtoMember(2, Name = "AuctionHouseDeal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GuildAuctionHouseDeal> AuctionHouseDeal
		{
			get { return _AuctionHouseDeal; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
