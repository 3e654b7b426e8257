/*
 * Pairs a target id with an optional PersonRepel as a protobuf-net message, and
 * ReqCountHurtResultMessage carries a list of these under its count tag. Both members are optional
 * on the wire: a targetID of 0 or a null repel is not written, and each reads back as 0 or null
 * when its tag is absent.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"CountTarget")]
    public class CountTarget : ProtoBuf.IExtensible
    {
        public CountTarget() {}
        
        private long _targetID;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private PersonRepel _repel = null;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"repel", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PersonRepel repel
        {
            get { return _repel; }
            set { _repel = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps any tags this class does not declare, so they survive a read followed by a
        /// rewrite.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
