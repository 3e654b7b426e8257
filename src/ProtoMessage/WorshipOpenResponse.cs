/*
 * Response made up only of the WorshipOpenRes identifier. protobuf-net omits that field while it
 * holds its default, so an untouched instance serializes to an empty payload.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
	[Serializable, ProtoContract(Name=@"WorshipOpenResponse")]
	public class WorshipOpenResponse : IExtensible
	{
		public WorshipOpenResponse() {}
		
		private MID _msgID = MID.WorshipOpenRes;
		[ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(MID.WorshipOpenRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Keeps data with unknown tags read from the wire.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
