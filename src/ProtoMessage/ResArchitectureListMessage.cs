/*
 * Protobuf-net response under ResGuildArchitectureList that holds a list of GuildArchitecture
 * entries. Each entry is written as its own length-prefixed tag 2 field.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArchitectureListMessage")]
    public class ResArchitectureListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildArchitectureList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildArchitectureList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Get-only and created with the message, so it is never null. An empty list writes
        /// nothing, and reading appends one element for each tag 2 occurrence, in wire order.
        /// </summary>
        private readonly List<GuildArchitecture> _architectures = new List<GuildArchitecture>();
        [global::ProtoBuf.ProtoMember(2, Name=@"architectures", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildArchitecture> architectures
        {
            get { return _architectures; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
