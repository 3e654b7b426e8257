using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackPackSellResponse")]
	public partial class BackPackSellResponse : global::ProtoBuf.IExtensible
	{
		private MID _jalvonorID = MID.BackPackSellRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BackPackSellRes)]
		public MID jalvonorID
		{
			get { return _jalvonorID; }
			set { _jalvonorID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
