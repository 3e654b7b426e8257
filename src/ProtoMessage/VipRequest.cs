/*
 * Requests VIP state. The message ID is the only field and is skipped while it equals MID.VipReq.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"VipRequest")]
	public partial class VipRequest : IExtensible
	{
		private MID _msgID = MID.VipReq;
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.VipReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
