/*
 * Request message carrying a single guide ID, with msgID preset to this message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "NoviceGuideStepRequest")]
	[global::System.Serializable]
	public class NoviceGuideStepRequest : IExtensible
	{
		/// <summary>
		/// Matches its DefaultValue, so this ID is omitted when written and comes back from the
		/// initializer when read.
		/// </summary>
		private MID _msgID = MID.NoviceGuideStepReq;

		[global::System.ComponentModel.DefaultValueAttribute(MID.NoviceGuideStepReq)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Zero is the default and is not written, so a guide ID of 0 and a missing guide ID read
		/// back the same.
		/// </summary>
		private int _guideId;

		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int guideId
		{
			get { return _guideId; }
			set { _guideId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
