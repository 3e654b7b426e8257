/*
 * Response message that nests a PersonButtonType list and a PersonPanelInfo as sub-messages 2 and
 * 3, with msgID preset to this message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonPanelInfoResponse")]
	[global::System.Serializable]
	public class PersonPanelInfoResponse : IExtensible
	{
		private MID _msgID = MID.PersonPanelInfoRes;

		[global::System.ComponentModel.DefaultValueAttribute(MID.PersonPanelInfoRes)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Null by default, and a null sub-message is not written. A reader of a message without
		/// field 2 keeps it null, so callers must check before using it.
		/// </summary>
		private PersonButtonType _buttonType = null;

		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "buttonType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PersonButtonType buttonType
		{
			get { return _buttonType; }
			set { _buttonType = value; }
		}

		/// <summary>
		/// Likewise null unless the sender set it. When present, it is written as a
		/// length-delimited nested message.
		/// </summary>
		private PersonPanelInfo _info = null;

		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PersonPanelInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
