/*
 * Holds the bid reply: message identifier, an optional int status and an optional nested
 * GuildAuctionItem, with unknown wire fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildAuctionHouseBiddersMessage")]
    public class ResGuildAuctionHouseBiddersMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildAuctionHouseBidders;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildAuctionHouseBidders)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _status;
		/// <summary>
		/// Status 0 matches the DefaultValue and is not sent, so it reads back as 0 from the field
		/// default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}

		private GuildAuctionItem _item;
		/// <summary>
		/// Written as a nested length-delimited message; when no item is set nothing is written,
		/// and after reading it stays null if field 3 was absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public GuildAuctionItem item
		{
			get { return _item; }
			set { _item = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
