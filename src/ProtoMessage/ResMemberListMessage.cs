/*
 * Carries a list of GuildMember entries under message id ResGuildMemberList for protobuf-net. The
 * id sits on tag 1 and the entries repeat on tag 2. Fields with unknown tags are stored in the
 * lazily created extension object.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMemberListMessage")]
    public class ResMemberListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildMemberList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildMemberList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is get-only and readonly, so the deserializer adds items to this existing list
        /// instead of replacing it. It is never null, and an empty list writes nothing.
        /// </summary>
        private readonly List<GuildMember> _members = new List<GuildMember>();
        [global::ProtoBuf.ProtoMember(2, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildMember> members
        {
            get { return _members; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
