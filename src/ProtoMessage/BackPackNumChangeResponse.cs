/*
 * Combines a Goods_Channel at tag 2, an int type at tag 3 and a repeated ItemNumChange list at tag
 * 4 with msgID. In BackPackAddResponse channel sits at tag 6 instead, so tag numbers must be
 * matched per message, not by member name.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackNumChangeResponse")]
	public partial class BackPackNumChangeResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackNumChangeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackNumChangeRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private Goods_Channel _channel = default(Goods_Channel);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Goods_Channel))]
		public Goods_Channel channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		/// <summary>
		/// A type of 0 is the default, so it is not written and cannot be told apart from an absent
		/// field.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Entries keep their list order on the wire. A message with an empty change list carries
		/// no tag 4 at all, and decoding it gives an empty list rather than null.
		/// </summary>
		private readonly List<ItemNumChange> _change = new List<ItemNumChange>();
		[global::ProtoBuf.ProtoMember(4, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemNumChange> change
		{
			get { return _change; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
