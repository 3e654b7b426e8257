/*
 * A reply carrying msgID and a repeated list of Equipment messages at tag 2, each a full nested
 * item record with its own length prefix.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentAttrChangeResponse")]
	public partial class EquipmentAttrChangeResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentAttrChangeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentAttrChangeRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Getter-only, so it is filled by Add. An empty list puts nothing on the wire for tag 2,
		/// and merging into a used instance appends.
		/// </summary>
		private readonly List<Equipment> _equipment = new List<Equipment>();
		[global::ProtoBuf.ProtoMember(2, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Equipment> equipment
		{
			get { return _equipment; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
