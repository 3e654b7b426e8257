/*
 * Request message naming a Person_State, plus a boolean add flag, with msgID preset to this
 * message's own MID value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "SetPersonStateRequest")]
	[global::System.Serializable]
	public class SetPersonStateRequest : IExtensible
	{
		private MID _msgID = MID.SetPersonStateReq;

		[global::System.ComponentModel.DefaultValueAttribute(MID.SetPersonStateReq)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Marked required and given no DefaultValueAttribute, so it is always written, even when
		/// it holds the enum's zero value.
		/// </summary>
		private Person_State _state;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Person_State state
		{
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		/// False matches the default and is omitted, so only true reaches the wire as a one-byte
		/// varint.
		/// </summary>
		private bool _add;

		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "add", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool add
		{
			get { return _add; }
			set { _add = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
