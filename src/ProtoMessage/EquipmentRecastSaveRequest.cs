/*
 * Request under message id EquipmentRecastSaveReq carrying the item id as field 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentRecastSaveRequest")]
	public partial class EquipmentRecastSaveRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Leaving msgID unchanged means no field 1 goes out. Any other value no longer matches the
		/// DefaultValue, so it is encoded.
		/// </summary>
		private MID _msgID = MID.EquipmentRecastSaveReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentRecastSaveReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A negative id is valid for a long but takes ten bytes as a varint.
		/// </summary>
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
