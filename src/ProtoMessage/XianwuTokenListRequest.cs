/*
 * Request for the token list. Its only field is msgID, initialised to XianwuTokenListReq, and that
 * field is skipped on the wire while it still holds this default.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenListRequest")]
	public class XianwuTokenListRequest : IExtensible
	{
		public XianwuTokenListRequest() {}
		
		private MID _msgID = MID.XianwuTokenListReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenListReq)]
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
