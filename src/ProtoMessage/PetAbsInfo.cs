/*
 * Pairs a long pet id with a nested AbsInfo message and a bool flag. protobuf-net carries it
 * inside other messages, because it has no msgID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAbsInfo")]
    public class PetAbsInfo : global::ProtoBuf.IExtensible
    {
        private long _petId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        /// <summary>
        /// May stay null. A null absInfos is not written, and a reader gets null back when field 2
        /// is absent, so callers must check it before use.
        /// </summary>
        private AbsInfo _absInfos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"absInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AbsInfo absInfos
        {
            get { return _absInfos; }
            set { _absInfos = value; }
        }
        /// <summary>
        /// Sent only when true. An explicit false and a missing field 3 both read back as false.
        /// </summary>
        private bool _isFlash;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isFlash", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isFlash
        {
            get { return _isFlash; }
            set { _isFlash = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
