/*
 * Describes one equipment item: long ids for the item and its player, a model id, an EquipPart
 * position, a bind flag and a nested EquipmentAttr at tags 1 to 6. Members equal to their defaults
 * are not written, including the position when it holds EquipPart.Length. The nested attributes
 * travel as a length-delimited sub-message.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Equipment")]
	public partial class Equipment : global::ProtoBuf.IExtensible
	{
		private long _itemId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// Starts at EquipPart.Length, which is also its DefaultValue, so only a different part is
		/// written. The enum travels as its underlying integer in a varint, and a reader that gets
		/// no field keeps EquipPart.Length.
		/// </summary>
		private EquipPart _equipPosType = EquipPart.Length;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipPosType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(EquipPart.Length)]
		public EquipPart equipPosType
		{
			get { return _equipPosType; }
			set { _equipPosType = value; }
		}
		/// <summary>
		/// With DataFormat.Default a bool is a varint 0 or 1. false matches the default and is
		/// never written, while true writes 0x28 0x01.
		/// </summary>
		private bool _bind = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool bind
		{
			get { return _bind; }
			set { _bind = value; }
		}
		/// <summary>
		/// A length-delimited sub-message at tag 6. Null is the default, so an item sent without
		/// attributes is read back with this still null.
		/// </summary>
		private EquipmentAttr _equipmentAttr = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"equipmentAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public EquipmentAttr equipmentAttr
		{
			get { return _equipmentAttr; }
			set { _equipmentAttr = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
