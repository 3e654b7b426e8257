using System;
using ProtoBuf;

namespace ProtoMessage
{
	/// <summary>
	/// Empty-bodied request that asks for worship rewards. Only the message id field is declared.
	/// </summary>
	[Serializable, ProtoContract(Name=@"WorshipRewardRequest")]
	public class WorshipRewardRequest : IExtensible
	{
		public WorshipRewardRequest() {}
		
		private MID _jalvonorID = MID.WorshipRewardReq;
		/// <summary>
		/// The default equals the initial value, so protobuf-net may omit this field when it is
		/// left unchanged.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipRewardReq)]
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
