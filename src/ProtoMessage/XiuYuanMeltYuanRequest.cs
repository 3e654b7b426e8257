/*
 * Defines a protobuf-net request carrying its message identifier and an Elements_Type at tag 2. It
 * is laid out like XiuYuanInjectionOneKeyRequest, so msgID alone tells the two apart.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanMeltYuanRequest")]
    public class XiuYuanMeltYuanRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanMeltYuanReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanMeltYuanReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The default is the enum's zero member, which is skipped on write. Any other member goes
        /// out as key 16 followed by its numeric value as a varint.
        /// </summary>
        private Elements_Type _type = default(Elements_Type);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Elements_Type))]
        public Elements_Type type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
