/*
 * Request with no payload beyond the WorshipRewardReq identifier, which is its own default and so
 * is omitted when serialized unchanged.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"WorshipRewardRequest")]
	public class WorshipRewardRequest : IExtensible
	{
		public WorshipRewardRequest() {}
		
		private MID _msgID = MID.WorshipRewardReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipRewardReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Created lazily by Extensible.GetExtensionObject to hold fields this contract does not
		/// declare.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
