/*
 * Request under message id EquipmentRecastLockReq that names a type, an item id and an attribute
 * index. The three payload fields are fields 2, 3 and 4, all varints that are dropped from the
 * output when zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentRecastLockRequest")]
	public partial class EquipmentRecastLockRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentRecastLockReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentRecastLockReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A type of 0 is the default and is never encoded, so the receiver sees 0 whether it was
		/// sent or omitted.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// An attrIndex of 0 produces the same bytes as no attrIndex, since both leave field 4 out.
		/// </summary>
		private int _attrIndex = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attrIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int attrIndex
		{
			get { return _attrIndex; }
			set { _attrIndex = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
