/*
 * Request under message id EquipmentRefineReq carrying the item id, an isDense flag held as an int
 * and a denseItemId, in fields 2, 3 and 4. Every field is a varint that is omitted when it equals
 * its default of zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentRefineRequest")]
	public partial class EquipmentRefineRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentRefineReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentRefineReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// This is typed as int rather than bool, so any value can be sent. Only 0 counts as the
		/// default and is dropped from the output.
		/// </summary>
		private int _isDense = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isDense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isDense
		{
			get { return _isDense; }
			set { _isDense = value; }
		}
		/// <summary>
		/// Reads as 0 whenever the sender leaves it out, regardless of isDense.
		/// </summary>
		private long _denseItemId = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"denseItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long denseItemId
		{
			get { return _denseItemId; }
			set { _denseItemId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
