using System;
using ProtoBuf;

namespace ProtoMessage
{
	/// <summary>
	/// Worship welfare collection request. Its only field is the message id, preset to
	/// WorshipCollectionWelfareReq.
	/// </summary>
	[Serializable, ProtoContract(Name=@"WorshipCollectionWelfareRequest")]
	public class WorshipCollectionWelfareRequest : IExtensible
	{
		public WorshipCollectionWelfareRequest() {}
		
		private MID _jalvonorID = MID.WorshipCollectionWelfareReq;
		[ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipCollectionWelfareReq)]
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
