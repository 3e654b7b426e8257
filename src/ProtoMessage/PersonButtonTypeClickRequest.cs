/*
 * Request message naming a target player and a Person_Button_Type, with msgID preset to this
 * message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonButtonTypeClickRequest")]
	[global::System.Serializable]
	public class PersonButtonTypeClickRequest : IExtensible
	{
		/// <summary>
		/// Equal to its DefaultValue, so it is omitted on the wire and restored by the initializer
		/// when read.
		/// </summary>
		private MID _msgID = MID.PersonButtonTypeClickReq;

		[global::System.ComponentModel.DefaultValueAttribute(MID.PersonButtonTypeClickReq)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A zero ID matches the default and is not written, so the receiver sees 0 for an unset
		/// target.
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
		/// Defaults to Common_Player_Report in both the initializer and the attribute. That value
		/// is never written, and a reader that finds field 3 absent gets it back, so a sender that
		/// leaves type unset effectively sends Common_Player_Report.
		/// </summary>
		private Person_Button_Type _type = Person_Button_Type.Common_Player_Report;

		[global::System.ComponentModel.DefaultValueAttribute(Person_Button_Type.Common_Player_Report)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
