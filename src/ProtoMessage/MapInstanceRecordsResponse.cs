using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceRecordsResponse")]
    public class MapInstanceRecordsResponse : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.MapInstanceRecordsRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceRecordsRes)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
        private readonly List<InstanceRecord> _records = new List<InstanceRecord>();
        [global::ProtoBuf.ProtoMember(2, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<InstanceRecord> records
        {
            get { return _records; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
