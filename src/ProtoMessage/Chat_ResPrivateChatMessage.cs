/*
 * A private chat reply: its message ID plus a repeated list of PrivateChatInfo entries in field 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Chat_ResPrivateChatMessage")]
	public partial class Chat_ResPrivateChatMessage : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.Chat_ResPrivateChat;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.Chat_ResPrivateChat)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Created once and never replaced, and protobuf-net appends each decoded PrivateChatInfo
		/// to it on read. An empty list sends nothing, so a reply with no chats reads back with an
		/// empty list.
		/// </summary>
		private readonly List<PrivateChatInfo> _chats = new List<PrivateChatInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"chats", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PrivateChatInfo> chats
		{
			get { return _chats; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
