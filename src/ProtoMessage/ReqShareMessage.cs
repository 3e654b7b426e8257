/*
 * Sends a share request. The message ID is its only field and is omitted while it equals
 * MID.ReqShare, leaving an empty body.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"ReqShareMessage")]
	public partial class ReqShareMessage : IExtensible
	{
		private MID _msgID = MID.ReqShare;
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqShare)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
