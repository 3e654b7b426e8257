/*
 * Lists items tied to one monster as a protobuf-net contract holding msgID
 * MID.DropOnBodyItemListRes, a long monsterId and a repeated list of DropItem.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropOnBodyItemListResponse")]
	public partial class DropOnBodyItemListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropOnBodyItemListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropOnBodyItemListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// monsterId uses tag 2 as a 64-bit varint and is left off the wire when zero.
		/// </summary>
		private long _monsterId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long monsterId
		{
			get { return _monsterId; }
			set { _monsterId = value; }
		}
		/// <summary>
		/// item is readonly and getter-only, so it is never null; protobuf-net appends each decoded
		/// DropItem to it, and merging into an instance that already holds items appends to them.
		/// </summary>
		private readonly List<DropItem> _item = new List<DropItem>();
		[global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DropItem> item
		{
			get { return _item; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
