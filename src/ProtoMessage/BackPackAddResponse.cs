/*
 * Groups a Bag_Type, two lists (ItemAttribute entries in GoodList and AmountChanged entries in
 * countChangeList), a long playerId and a Goods_Channel beside msgID. Enums travel as varints of
 * their underlying values and the lists as repeated embedded messages. Every scalar is omitted
 * when it equals its default.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackAddResponse")]
	public partial class BackPackAddResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackAddRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackAddRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Starts at default(Bag_Type), the enum's zero value, which is not written; a receiver
		/// that sees no tag 2 gets that same zero value.
		/// </summary>
		private Bag_Type _bagType = default(Bag_Type);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bagType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Bag_Type))]
		public Bag_Type bagType
		{
			get { return _bagType; }
			set { _bagType = value; }
		}
		/// <summary>
		/// Both lists are readonly and have no setter, so decoding appends into the instance's own
		/// list. When an instance is reused for another message, Clear the lists first or items
		/// accumulate.
		/// </summary>
		private readonly List<ItemAttribute> _GoodList = new List<ItemAttribute>();
		[global::ProtoBuf.ProtoMember(3, Name=@"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemAttribute> GoodList
		{
			get { return _GoodList; }
		}
		private readonly List<AmountChanged> _countChangeList = new List<AmountChanged>();
		[global::ProtoBuf.ProtoMember(4, Name=@"countChangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AmountChanged> countChangeList
		{
			get { return _countChangeList; }
		}
		/// <summary>
		/// A positive id such as 123456789 fits in a four-byte varint; a negative id takes ten
		/// bytes.
		/// </summary>
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private Goods_Channel _channel = default(Goods_Channel);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Goods_Channel))]
		public Goods_Channel channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
