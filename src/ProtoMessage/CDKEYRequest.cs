/*
 * Sends a redemption code to the server. The code is the only payload and goes under tag 2 as a
 * length-prefixed UTF-8 string.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"CDKEYRequest")]
	public partial class CDKEYRequest : IExtensible
	{
		private MID _msgID = MID.CDKEYReq;
		/// <summary>
		/// Starts as an empty string rather than null. Because that matches DefaultValue, an unset
		/// code is left off the wire.
		/// </summary>
		private string _code = "";
		private IExtension extensionObject;
	
		// 消息ID
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.CDKEYReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		// 兑奖码
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string code
		{
			get { return _code; }
			set { _code = value; }
		}
	
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
