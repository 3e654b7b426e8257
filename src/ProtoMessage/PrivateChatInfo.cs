/*
 * Bundles one private chat: two nested PersonInfo messages for sender and receiver, a text string
 * and a repeated list of GoodsInfo. protobuf-net writes each nested message length-prefixed under
 * its tag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivateChatInfo")]
    public class PrivateChatInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a nested message that defaults to null. A null sender writes nothing, and a
        /// reader that receives no field 1 gets null and must check before use.
        /// </summary>
        private PersonInfo _sender;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PersonInfo sender
        {
            get { return _sender; }
            set { _sender = value; }
        }
        /// <summary>
        /// The receiver follows the same rule as the sender: it is null unless field 2 arrives.
        /// </summary>
        private PersonInfo _receive;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"receive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PersonInfo receive
        {
            get { return _receive; }
            set { _receive = value; }
        }
        /// <summary>
        /// Unlike the two PersonInfo fields, the text starts as "" rather than null, so an empty
        /// chat is omitted and reads back as "".
        /// </summary>
        private string _chats = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chats", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string chats
        {
            get { return _chats; }
            set { _chats = value; }
        }
        /// <summary>
        /// This is a getter-only repeated field. An empty list emits nothing, and each GoodsInfo is
        /// written as its own tag-4 entry.
        /// </summary>
        private readonly List<GoodsInfo> _goods = new List<GoodsInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GoodsInfo> goods
        {
            get { return _goods; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
