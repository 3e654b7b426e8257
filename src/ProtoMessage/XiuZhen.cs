/*
 * Protobuf-net contract used as a nested message that pairs a modelId with an exp value. It has no
 * message ID of its own and travels inside XiuZhenListResponse and XiuZhenResponse.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuZhen")]
    public class XiuZhen : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both ints default to 0, which protobuf-net does not write, so an entry with modelId 0
        /// and exp 0 encodes to zero bytes.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
