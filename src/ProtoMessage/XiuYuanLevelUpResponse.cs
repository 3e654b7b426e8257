using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XiuYuanLevelUpResponse")]
    public class XiuYuanLevelUpResponse : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.XiuYuanLevelUpRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.XiuYuanLevelUpRes)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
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
