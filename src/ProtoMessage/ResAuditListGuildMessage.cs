/*
 * Protobuf-net response under ResAuditListGuild that carries a list of GuildMember records, each a
 * length-prefixed tag 2 field.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAuditListGuildMessage")]
    public class ResAuditListGuildMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResAuditListGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResAuditListGuild)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The readonly list is allocated up front, so callers add to it and never replace it.
        /// Deserializing into an instance that already holds entries appends after them rather than
        /// clearing first.
        /// </summary>
        private readonly List<GuildMember> _auditList = new List<GuildMember>();
        [global::ProtoBuf.ProtoMember(2, Name=@"auditList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildMember> auditList
        {
            get { return _auditList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
