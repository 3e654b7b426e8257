using System;
using ProtoBuf;

namespace ProtoMessage
{
	/// <summary>
	/// Opens the season pass view. The message carries only its own id.
	/// </summary>
	[Serializable, ProtoContract(Name=@"XianwuTokenOpenResponse")]
	public class XianwuTokenOpenResponse : IExtensible
	{
		public XianwuTokenOpenResponse() {}
		
		private MID _jalvonorID = MID.XianwuTokenOpenRes;
		[ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.XianwuTokenOpenRes)]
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
