using System;
using ProtoBuf;

namespace ProtoMessage
{
	/// <summary>
	/// Asks to buy a season pass level. No count or target level is sent, only the message id.
	/// </summary>
	[Serializable, ProtoContract(Name=@"XianwuTokenLevelBuyRequest")]
	public class XianwuTokenLevelBuyRequest : IExtensible
	{
		public XianwuTokenLevelBuyRequest() {}
		
		private MID _jalvonorID = MID.XianwuTokenLevelBuyReq;
		[ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenLevelBuyReq)]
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
