using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"VipRequest")]
	public partial class VipRequest : IExtensible
	{
		/// <summary>
		/// A request with no payload beyond its id; sending it asks for the card list.
		/// </summary>
		private MID _jalvonorID = MID.VipReq;
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.VipReq)]
		public MID jalvonorID
		{
			get { return _jalvonorID; }
			set { _jalvonorID = value; }
		}
	
		/// <summary>
		/// Stores unknown fields from the wire.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
