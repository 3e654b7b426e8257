using System;
using ProtoBuf;

namespace ProtoMessage
{
	/// <summary>
	/// Asks for the season pass state. The answer is read from XianwuTokenListResponse.
	/// </summary>
	[Serializable, ProtoContract(Name=@"XianwuTokenListRequest")]
	public class XianwuTokenListRequest : IExtensible
	{
		public XianwuTokenListRequest() {}
		
		private MID _jalvonorID = MID.XianwuTokenListReq;
		[ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenListReq)]
		public MID jalvonorID
		{
			get { return _jalvonorID; }
			set { _jalvonorID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
