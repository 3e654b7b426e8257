/*
 * Returns a list of InstanceRecord entries together with the message ID. Each entry is encoded as
 * a length-prefixed nested message under field 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceRecordsResponse")]
    public class MapInstanceRecordsResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to the DefaultValue below, so it is omitted on the wire unless changed.
        /// </summary>
        private MID _msgID = MID.MapInstanceRecordsRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceRecordsRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Get-only: protobuf-net adds decoded records to this existing list. It is therefore never
        /// null and stays empty when no records arrive.
        /// </summary>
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
