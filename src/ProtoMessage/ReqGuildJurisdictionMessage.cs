/*
 * Request carrying a single long guildId with its MID, mapped to protobuf-net fields 1 and 2.
 * Unknown fields survive in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuildJurisdictionMessage")]
    public class ReqGuildJurisdictionMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so field 1 is skipped when writing and comes back from this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.ReqGuildJurisdiction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqGuildJurisdiction)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Varint under key 0x10. A guildId of 300 is sent as 0x10 0xAC 0x02, and 0 is not sent.
        /// </summary>
        private long _guildId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
