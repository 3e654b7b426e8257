/*
 * Defines a protobuf-net reply with its message identifier and a repeated LingYuan list at tag 2.
 * The same pair of members appears at the same tags in XiuYuanPackAddResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanBoxListResponse")]
    public class XiuYuanBoxListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanBoxListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanBoxListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly with no setter, so protobuf-net adds decoded items to this instance. Each item
        /// is written with key (2&lt;&lt;3)|2 = 18.
        /// </summary>
        private readonly List<LingYuan> _lingYuan = new List<LingYuan>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lingYuan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LingYuan> lingYuan
        {
            get { return _lingYuan; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
