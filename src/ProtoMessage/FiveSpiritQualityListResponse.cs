using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritQualityListResponse")]
    public class FiveSpiritQualityListResponse : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.FiveSpiritQualityListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritQualityListRes)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
        private readonly List<FiveSpiritQuality> _quality = new List<FiveSpiritQuality>();
        [global::ProtoBuf.ProtoMember(2, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FiveSpiritQuality> quality
        {
            get { return _quality; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
