/*
 * A voice-control reply that answers the bodiless request with two booleans, isOpenVoice and
 * isOpenVoiceRoom, in fields 2 and 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Chat_ResVoiceControlMessage")]
	public partial class Chat_ResVoiceControlMessage : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.Chat_ResVoiceControl;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.Chat_ResVoiceControl)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Both flags default to false and are written only when true. Since msgID is also left at
		/// its default, a reply with both flags off serializes to an empty body.
		/// </summary>
		private bool _isOpenVoice = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isOpenVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isOpenVoice
		{
			get { return _isOpenVoice; }
			set { _isOpenVoice = value; }
		}
		/// <summary>
		/// Independent of isOpenVoice; nothing here stops the room flag being true while the other
		/// flag is false.
		/// </summary>
		private bool _isOpenVoiceRoom = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isOpenVoiceRoom", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isOpenVoiceRoom
		{
			get { return _isOpenVoiceRoom; }
			set { _isOpenVoiceRoom = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
