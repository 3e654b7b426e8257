/*
 * Response message that pairs a target player and a button type with a boolean flag, with msgID
 * preset to this message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonButtonTypeClickResponse")]
	[global::System.Serializable]
	public class PersonButtonTypeClickResponse : IExtensible
	{
		/// <summary>
		/// Omitted when equal to this default and restored from the initializer on read.
		/// </summary>
		private MID _msgID = MID.PersonButtonTypeClickRes;

		[global::System.ComponentModel.DefaultValueAttribute(MID.PersonButtonTypeClickRes)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Zero is the default and is not written.
		/// </summary>
		private long _targetPlayerId;

		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long targetPlayerId
		{
			get { return _targetPlayerId; }
			set { _targetPlayerId = value; }
		}

		/// <summary>
		/// Uses the default bool encoding, a one-byte varint. False equals the default and is
		/// omitted, so the field appears on the wire only when true.
		/// </summary>
		private bool _flag;

		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		/// <summary>
		/// Common_Player_Report is both the initializer and the DefaultValue. That value is never
		/// sent, and a reader lacking field 4 ends up with it.
		/// </summary>
		private Person_Button_Type _type = Person_Button_Type.Common_Player_Report;

		[global::System.ComponentModel.DefaultValueAttribute(Person_Button_Type.Common_Player_Report)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Person_Button_Type type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
