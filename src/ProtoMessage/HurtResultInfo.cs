/*
 * Groups the HurtResult entries dealt to one TargetID with an optional PersonRepel. It is the
 * element type of the hurt lists in ResBuffHurtResultMessage and ResCountHurtResultMessage.
 * protobuf-net reads each tag 2 entry and appends it to the existing list.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"HurtResultInfo")]
    public class HurtResultInfo : ProtoBuf.IExtensible
    {
        public HurtResultInfo() {}
        
        private long _TargetID;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TargetID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long TargetID
        {
            get { return _TargetID; }
            set { _TargetID = value; }
        }
        /// <summary>
        /// Readonly with no setter, so the list is never null. An empty list writes nothing and
        /// decodes as empty. Each entry is its own length-delimited tag 2 record.
        /// </summary>
        private readonly List<HurtResult> _hurtResult = new List<HurtResult>();
        [ProtoBuf.ProtoMember(2, Name=@"hurtResult", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<HurtResult> hurtResult
        {
            get { return _hurtResult; }
        }

        private PersonRepel _repel = null;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"repel", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PersonRepel repel
        {
            get { return _repel; }
            set { _repel = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
