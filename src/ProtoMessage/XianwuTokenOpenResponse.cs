/*
 * Response holding only the XianwuTokenOpenRes identifier, so the message's arrival is its whole
 * content. With msgID at its default nothing is written, and the serialized form is empty.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenOpenResponse")]
	public class XianwuTokenOpenResponse : IExtensible
	{
		public XianwuTokenOpenResponse() {}
		
		private MID _msgID = MID.XianwuTokenOpenRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenOpenRes)]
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
