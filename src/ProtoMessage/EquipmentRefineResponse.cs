/*
 * Reply under message id EquipmentRefineRes returning the item id, a model id, a refineLevel and a
 * refineLevelOld in fields 2 to 5. The two level fields are independent ints, and nothing here
 * ties one to the other.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentRefineResponse")]
	public partial class EquipmentRefineResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EquipmentRefineRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentRefineRes)]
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
		private int _modelId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelId
		{
			get { return _modelId; }
			set { _modelId = value; }
		}
		/// <summary>
		/// A level of 0 matches the DefaultValue and is not written, so a reader gets 0 either way.
		/// </summary>
		private int _refineLevel = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"refineLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int refineLevel
		{
			get { return _refineLevel; }
			set { _refineLevel = value; }
		}
		/// <summary>
		/// Field 5 is encoded separately from field 4. For example, a sender setting 3 and 4
		/// produces two varint entries, while 0 and 4 produces only the field 4 entry.
		/// </summary>
		private int _refineLevelOld = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refineLevelOld", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int refineLevelOld
		{
			get { return _refineLevelOld; }
			set { _refineLevelOld = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
