/*
 * Defines the protobuf-net reply that carries its message identifier and a repeated list of
 * WorldBossState entries. Each entry is encoded as its own length-delimited field 2, so the list
 * keeps sender order and may be empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossInfoResponse")]
    public class WorldBossInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.WorldBossInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.WorldBossInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so the list is never null and deserialization appends into it;
        /// an empty list writes no bytes.
        /// </summary>
        private readonly List<WorldBossState> _boss = new List<WorldBossState>();
        [global::ProtoBuf.ProtoMember(2, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WorldBossState> boss
        {
            get { return _boss; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
