/*
 * Request carrying only the XianwuTokenLevelBuyReq identifier in tag 1. Because that value is also
 * the declared default, an unchanged instance is written as an empty message.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenLevelBuyRequest")]
	public class XianwuTokenLevelBuyRequest : IExtensible
	{
		public XianwuTokenLevelBuyRequest() {}
		
		private MID _msgID = MID.XianwuTokenLevelBuyReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenLevelBuyReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
