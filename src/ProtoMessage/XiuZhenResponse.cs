/*
 * Protobuf-net contract for the XiuZhen reply: after the message ID come an optional nested
 * XiuZhen record and a separate modelId field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuZhenResponse")]
    public class XiuZhenResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuZhenRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuZhenRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null unless the reply contained field 2; protobuf-net writes nothing for null, so code
        /// reading the reply has to handle a missing entry.
        /// </summary>
        private XiuZhen _xiuZhen = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"xiuZhen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public XiuZhen xiuZhen
        {
            get { return _xiuZhen; }
            set { _xiuZhen = value; }
        }
        /// <summary>
        /// Independent of xiuZhen.modelId: nothing here keeps the two equal, and a value of 0 is
        /// not sent.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
