/*
 * Defines a protobuf-net reply holding its message identifier and one optional LingYuanLevel
 * message at tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanLevelUpResponse")]
    public class XiuYuanLevelUpResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.XiuYuanLevelUpRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanLevelUpRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// When non-null, this is written as key 18, a length and the nested message. When null,
        /// nothing is written and a reader gets null, so callers must check before use.
        /// </summary>
        private LingYuanLevel _lingYuanLevel = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lingYuanLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public LingYuanLevel lingYuanLevel
        {
            get { return _lingYuanLevel; }
            set { _lingYuanLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
