/*
 * A private chat request holding its message ID and a single chats string.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Chat_ReqPrivateChatMessage")]
	public partial class Chat_ReqPrivateChatMessage : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.Chat_ReqPrivateChat;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.Chat_ReqPrivateChat)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The reply's chats field 2 is a list of PrivateChatInfo, but this request carries one
		/// string under the same field number, and nothing here sets a format for that string.
		/// </summary>
		private string _chats = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chats", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string chats
		{
			get { return _chats; }
			set { _chats = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
