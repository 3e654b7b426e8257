/*
 * A reply carrying msgID, an int Status, a long EquipID, an EquipPart position, a bool isBind and
 * an int fromTips at tags 1 to 6. Defaults are not written: zeros, false and EquipPart.Length, the
 * position's initial value. A reader therefore reconstructs any omitted member from these same
 * initializers.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentChangeResponse")]
	public partial class EquipmentChangeResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentChangeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentChangeRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// An int varint at tag 2. A Status of 0 is not written, so a zero status and a missing one
		/// look the same to the reader.
		/// </summary>
		private int _Status = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Status
		{
			get { return _Status; }
			set { _Status = value; }
		}
		private long _EquipID = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EquipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long EquipID
		{
			get { return _EquipID; }
			set { _EquipID = value; }
		}
		/// <summary>
		/// Starts at EquipPart.Length, which is also its DefaultValue, so only another part is
		/// sent, as its integer in a varint with tag byte 0x20.
		/// </summary>
		private EquipPart _EquipPosType = EquipPart.Length;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"EquipPosType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(EquipPart.Length)]
		public EquipPart EquipPosType
		{
			get { return _EquipPosType; }
			set { _EquipPosType = value; }
		}
		/// <summary>
		/// false is never written, and true writes 0x28 0x01.
		/// </summary>
		private bool _isBind = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isBind", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isBind
		{
			get { return _isBind; }
			set { _isBind = value; }
		}
		/// <summary>
		/// Tag 6 here but tag 4 in the request, so the value cannot be copied between the two
		/// messages by tag number.
		/// </summary>
		private int _fromTips = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fromTips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fromTips
		{
			get { return _fromTips; }
			set { _fromTips = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
