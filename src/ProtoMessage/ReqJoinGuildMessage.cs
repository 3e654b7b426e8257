/*
 * Describes a protobuf-net message preset to MID.ReqJoinGuild that carries a repeated long guildId
 * and an int type. The list is filled with Add before serializing, while msgID and type are
 * written only when they differ from their defaults.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqJoinGuildMessage")]
    public class ReqJoinGuildMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqJoinGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqJoinGuild)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so callers add to this list and protobuf-net appends decoded
        /// entries into it. An empty list writes nothing, and without IsPacked each id is written
        /// with its own tag 2.
        /// </summary>
        private readonly List<long> _guildId = new List<long>();
        [global::ProtoBuf.ProtoMember(2, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> guildId
        {
            get { return _guildId; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
