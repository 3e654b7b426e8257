/*
 * A request message with msgID preset to MID.ReqAutoMapping and four optional varints: target,
 * mappingType, reqType and a 64-bit teamId. protobuf-net skips each one while it holds its
 * default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAutoMappingMessage")]
    public class ReqAutoMappingMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqAutoMapping;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqAutoMapping)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// target, mappingType and reqType are bare ints with no enum bound here, so any int,
        /// including a negative one, is accepted and sent.
        /// </summary>
        private int _target;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _mappingType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mappingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mappingType
        {
            get { return _mappingType; }
            set { _mappingType = value; }
        }
        private int _reqType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        /// <summary>
        /// teamId is a long while the other payload fields are ints. A teamId above int.MaxValue,
        /// such as 3000000000, still fits here and takes five varint bytes.
        /// </summary>
        private long _teamId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        /// <summary>
        /// Collects fields the peer sends under numbers not declared here, and keeps them for
        /// re-serialization instead of dropping them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
