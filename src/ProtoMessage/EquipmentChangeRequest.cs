/*
 * A request with msgID, a long EquipID and two ints, type and fromTips, at tags 1 to 4, all
 * varints. Each is omitted at its default, so a receiver sees zero for any unset member.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentChangeRequest")]
	public partial class EquipmentChangeRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentChangeReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentChangeReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The wire name keeps the capital E as spelled, but binary protobuf matches by tag 2, so
		/// renaming the property does not change the bytes.
		/// </summary>
		private long _EquipID = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"EquipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long EquipID
		{
			get { return _EquipID; }
			set { _EquipID = value; }
		}
		/// <summary>
		/// Zero is not written. A type of 3 goes out as 0x18 0x03.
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
		/// Tag 4 (byte 0x20). The value is echoed by the matching response field at tag 6, and both
		/// are omitted at zero.
		/// </summary>
		private int _fromTips = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fromTips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
