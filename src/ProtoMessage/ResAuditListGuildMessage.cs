using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAuditListGuildMessage")]
    public class ResAuditListGuildMessage : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.ResAuditListGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResAuditListGuild)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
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
