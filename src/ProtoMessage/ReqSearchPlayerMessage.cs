using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSearchPlayerMessage")]
    public class ReqSearchPlayerMessage : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.ReqSearchPlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqSearchPlayer)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
        private string _searchName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"searchName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string searchName
        {
            get { return _searchName; }
            set { _searchName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
