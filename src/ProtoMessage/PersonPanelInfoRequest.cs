/*
 * Request message asking about one player by ID, with msgID preset to this message's own MID
 * value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonPanelInfoRequest")]
	[global::System.Serializable]
	public class PersonPanelInfoRequest : IExtensible
	{
		/// <summary>
		/// Equal to its DefaultValue, so it is omitted on the wire and restored by the initializer.
		/// </summary>
		private MID _msgID = MID.PersonPanelInfoReq;

		[global::System.ComponentModel.DefaultValueAttribute(MID.PersonPanelInfoReq)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// A zero playerId is not written and reads back as zero.
		/// </summary>
		private long _playerId;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
