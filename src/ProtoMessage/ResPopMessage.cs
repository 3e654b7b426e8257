/*
 * Describes a message with a PopEnum type, an int contentID, a content string and a repeated
 * string list named params, under message id ResPop. protobuf-net writes tags 2 to 4 only when
 * they differ from their DefaultValue, and writes tag 5 only when the list has items.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPopMessage")]
    public class ResPopMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResPop;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPop)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The enum is sent as its integer value; default(PopEnum) is the zero value and is not
        /// written.
        /// </summary>
        private PopEnum _type = default(PopEnum);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(PopEnum))]
        public PopEnum type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _contentID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"contentID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int contentID
        {
            get { return _contentID; }
            set { _contentID = value; }
        }
        /// <summary>
        /// Starts equal to its DefaultValue, so an untouched content is omitted.
        /// </summary>
        private string _content = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private readonly List<string> _params = new List<string>();
        [global::ProtoBuf.ProtoMember(5, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> @params
        {
            get { return _params; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
