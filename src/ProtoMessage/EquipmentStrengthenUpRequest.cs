/*
 * Request under message id EquipmentStrengthenUpReq carrying one EquipPart value as field 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentStrengthenUpRequest")]
	public partial class EquipmentStrengthenUpRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentStrengthenUpReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentStrengthenUpReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The enum is sent as a varint of its underlying number. The default(EquipPart) value,
		/// whose underlying number is 0, is not written at all, so that part and a missing field
		/// read back the same.
		/// </summary>
		private EquipPart _equipPosType = default(EquipPart);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipPosType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(EquipPart))]
		public EquipPart equipPosType
		{
			get { return _equipPosType; }
			set { _equipPosType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
