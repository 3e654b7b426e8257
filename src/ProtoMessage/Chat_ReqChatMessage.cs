/*
 * A chat request carrying a chat type, an optional sender, content, json and voice strings, a list
 * of GoodsInfo items and an isLaBa flag. Every scalar starts at its DefaultValue, so protobuf-net
 * writes only the fields that were changed, and it writes the list one element per entry.
 * Chat_ResChatMessage repeats fields 1 to 8 with the same numbers and types and then adds more.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Chat_ReqChatMessage")]
	public partial class Chat_ReqChatMessage : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.Chat_ReqChat;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.Chat_ReqChat)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// The enum is written as its underlying integer, and its default member is skipped, so
		/// sending that chat type produces no bytes for this field.
		/// </summary>
		private Protos_ChatType _chatType = default(Protos_ChatType);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(Protos_ChatType))]
		public Protos_ChatType chatType
		{
			get { return _chatType; }
			set { _chatType = value; }
		}
		/// <summary>
		/// Null by default; a null sender is simply left out, so readers must handle sender being
		/// null.
		/// </summary>
		private PersonInfo _sender = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public PersonInfo sender
		{
			get { return _sender; }
			set { _sender = value; }
		}
		private string _content = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		/// <summary>
		/// json and voice are opaque strings here, and nothing in this class parses them.
		/// </summary>
		private string _json = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"json", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string json
		{
			get { return _json; }
			set { _json = value; }
		}
		private string _voice = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string voice
		{
			get { return _voice; }
			set { _voice = value; }
		}
		/// <summary>
		/// Exposed without a setter, so callers add items to the existing list.
		/// </summary>
		private readonly List<GoodsInfo> _goods = new List<GoodsInfo>();
		[global::ProtoBuf.ProtoMember(7, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GoodsInfo> goods
		{
			get { return _goods; }
		}
		private bool _isLaBa = default(bool);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isLaBa", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isLaBa
		{
			get { return _isLaBa; }
			set { _isLaBa = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
