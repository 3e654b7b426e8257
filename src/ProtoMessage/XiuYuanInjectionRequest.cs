/*
 * Defines a protobuf-net request with its message identifier, a 64-bit id at tag 2, an integer pos
 * at tag 3 and an Elements_Type at tag 4. Every field is optional, so zero values are omitted and
 * read back as zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanInjectionRequest")]
    public class XiuYuanInjectionRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanInjectionReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanInjectionReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A long under TwosComplement is a plain varint: id 1000 encodes as key 16 followed by
        /// bytes 232, 7. A negative id always takes ten bytes.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// The key is (4&lt;&lt;3)|0 = 32, and the enum's zero value is skipped just like the
        /// integer defaults.
        /// </summary>
        private Elements_Type _type = default(Elements_Type);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
