using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentRecastRequest")]
	public partial class EquipmentRecastRequest : global::ProtoBuf.IExtensible
	{
		private MID _jalvonorID = MID.EquipmentRecastReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EquipmentRecastReq)]
		public MID jalvonorID
		{
			get { return _jalvonorID; }
			set { _jalvonorID = value; }
		}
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
