/*
 * Request that carries only its message identifier. The identifier starts at
 * WorshipCollectionWelfareReq, and that same value is declared its default, so protobuf-net writes
 * nothing for an unchanged instance and a reader gets the value back from the field initializer.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"WorshipCollectionWelfareRequest")]
	public class WorshipCollectionWelfareRequest : IExtensible
	{
		public WorshipCollectionWelfareRequest() {}
		
		private MID _msgID = MID.WorshipCollectionWelfareReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipCollectionWelfareReq)]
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
