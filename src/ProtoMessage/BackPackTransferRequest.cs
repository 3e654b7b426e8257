/*
 * Carries a transfer request naming an item id and two Bag_Type values, the origin and the
 * destination, serialized by protobuf-net under tags 1 to 4. Every member is optional, so a field
 * left at its default is not written, and a reader that misses it sees the same default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackTransferRequest")]
	public partial class BackPackTransferRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BackPackTransferReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackTransferReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Encoded as a plain varint: an id of 300 costs two bytes, while a negative id takes ten,
		/// because TwosComplement does not zigzag.
		/// </summary>
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private Bag_Type _orgin_type = default(Bag_Type);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orgin_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Bag_Type))]
		public Bag_Type orgin_type
		{
			get { return _orgin_type; }
			set { _orgin_type = value; }
		}
		/// <summary>
		/// An unset destination equals default(Bag_Type) and is omitted, so the reader cannot tell
		/// it apart from an explicit default.
		/// </summary>
		private Bag_Type _dest_type = default(Bag_Type);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dest_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Bag_Type))]
		public Bag_Type dest_type
		{
			get { return _dest_type; }
			set { _dest_type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
