/*
 * Request carrying only the XianwuTokenTaskListReq identifier, which is also its declared default,
 * so an unchanged instance serializes with no fields.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"XianwuTokenTaskListRequest")]
	public class XianwuTokenTaskListRequest : IExtensible
	{
		public XianwuTokenTaskListRequest() {}
		
		private MID _msgID = MID.XianwuTokenTaskListReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenTaskListReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Stores fields from the wire whose tags this class does not declare.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
