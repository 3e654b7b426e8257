/*
 * Response message carrying a player ID and a Person_Button_Type, with msgID preset to this
 * message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonButtonTypeResponse")]
	[global::System.Serializable]
	public class PersonButtonTypeResponse : IExtensible
	{
		/// <summary>
		/// Omitted when it equals this default and supplied again by the initializer on read.
		/// </summary>
		private MID _msgID = MID.PersonButtonTypeRes;

		[global::System.ComponentModel.DefaultValueAttribute(MID.PersonButtonTypeRes)]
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

		/// <summary>
		/// Common_Player_Report is both the initializer and the DefaultValue. It is never sent, and
		/// a reader lacking tag 3 receives it.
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
