/*
 * Serializes the bid request: message identifier, a 64-bit goods identifier and an int price, all
 * optional and omitted at their defaults, with unknown wire fields kept.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildAuctionHouseBiddersMessage")]
    public class ReqGuildAuctionHouseBiddersMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqGuildAuctionHouseBidders;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildAuctionHouseBidders)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _goodsId;
		/// <summary>
		/// An id of 0 equals the DefaultValue, so it is not sent and the reader sees 0 from the
		/// field default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long goodsId
		{
			get { return _goodsId; }
			set { _goodsId = value; }
		}

		private int _price;
		/// <summary>
		/// Varint-encoded: a price of 100 needs one value byte, 300 needs two; a price of 0 is
		/// omitted entirely.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
