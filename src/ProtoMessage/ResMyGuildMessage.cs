/*
 * Packs a guild snapshot for protobuf-net: a bool on tag 2, an optional GuildEntity and
 * GuildMember on tags 3 and 4, and a repeated GuildMember list on tag 5. Every member except the
 * list has a DefaultValue; while a member equals it, the member is left off the wire and the
 * reader sees the same default. Tag numbers, not property names, identify members on the wire, so
 * renumbering breaks peers.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMyGuildMessage")]
    public class ResMyGuildMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResMyGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResMyGuild)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// false equals the DefaultValue, so false is never written and an absent field reads back
        /// as false.
        /// </summary>
        private bool _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Stays null when the sender omitted it, so both nested objects need a null check before
        /// use.
        /// </summary>
        private GuildEntity _guildEntity = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildEntity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildEntity guildEntity
        {
            get { return _guildEntity; }
            set { _guildEntity = value; }
        }
        private GuildMember _guildMember = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildMember guildMember
        {
            get { return _guildMember; }
            set { _guildMember = value; }
        }
        /// <summary>
        /// Filled in place during deserialization, so reusing an instance appends to its earlier
        /// entries.
        /// </summary>
        private readonly List<GuildMember> _auditList = new List<GuildMember>();
        [global::ProtoBuf.ProtoMember(5, Name=@"auditList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildMember> auditList
        {
            get { return _auditList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
