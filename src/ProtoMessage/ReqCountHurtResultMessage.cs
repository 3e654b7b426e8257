/*
 * Request listing the targets struck by one use of skillID, each as a CountTarget with an optional
 * repel. It also carries an acttackCount, a fire position, a robotId, a CasterID and a useType.
 * Every scalar member is optional and omitted at its default. count is a repeated field whose
 * entries are appended on read. A receiver gets an empty count list rather than null when no
 * targets were sent.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ReqCountHurtResultMessage")]
    public class ReqCountHurtResultMessage : ProtoBuf.IExtensible
    {
        public ReqCountHurtResultMessage() {}
        
        /// <summary>
        /// The initializer matches the DefaultValue, so msgID is normally absent from the encoded
        /// bytes.
        /// </summary>
        private MID _msgID = MID.ReqCountHurtResult;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ReqCountHurtResult)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _skillID;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        /// <summary>
        /// Each CountTarget becomes a separate tag 3 record with key byte 0x1A followed by its
        /// length. The list is readonly, so callers add to it rather than replace it.
        /// </summary>
        private readonly List<CountTarget> _count = new List<CountTarget>();
        [ProtoBuf.ProtoMember(3, Name=@"count", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CountTarget> count
        {
            get { return _count; }
        }

        /// <summary>
        /// acttackCount travels under tag 4 as a varint. The name string only labels the schema;
        /// the tag number is what must match the peer.
        /// </summary>
        private int _acttackCount;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"acttackCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int acttackCount
        {
            get { return _acttackCount; }
            set { _acttackCount = value; }
        }
        private Vector3 _fire;
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fire", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private long _robotId;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"robotId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long robotId
        {
            get { return _robotId; }
            set { _robotId = value; }
        }
        private long _CasterID;
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"CasterID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long CasterID
        {
            get { return _CasterID; }
            set { _CasterID = value; }
        }
        /// <summary>
        /// A useType of 0 cannot be told apart from an absent one, since zero values are skipped.
        /// </summary>
        private int _useType;
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"useType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
