/*
 * Protobuf-net contract that replies to the list request with the message ID and a repeated list
 * of XiuZhen entries.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuZhenListResponse")]
    public class XiuZhenListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuZhenListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuZhenListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each entry is a nested XiuZhen written as its own length-prefixed record in field 2; the
        /// list is created with the object, so it is empty, not null, when none arrive.
        /// </summary>
        private readonly List<XiuZhen> _xiuZhen = new List<XiuZhen>();
        [global::ProtoBuf.ProtoMember(2, Name=@"xiuZhen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<XiuZhen> xiuZhen
        {
            get { return _xiuZhen; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
