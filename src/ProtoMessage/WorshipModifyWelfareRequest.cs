/*
 * Request that names one target by its 64-bit identifier, alongside the WorshipModifyWelfareReq
 * message identifier.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"WorshipModifyWelfareRequest")]
	public class WorshipModifyWelfareRequest : IExtensible
	{
		public WorshipModifyWelfareRequest() {}
		
		private MID _msgID = MID.WorshipModifyWelfareReq;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipModifyWelfareReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A targetID of 0 equals the declared default, so it is left off the wire; the receiver
		/// cannot tell it apart from a target that was never set.
		/// </summary>
		private long _targetID;
		[ProtoMember(2, IsRequired = false, Name=@"targetID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
