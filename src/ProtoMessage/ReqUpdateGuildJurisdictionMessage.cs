/*
 * Protobuf-net request under ReqUpdateGuildJurisdiction that carries a guild id, an integer type
 * and up to four nested settings objects. Each nested object is optional: it starts null, is
 * omitted from the wire while null, and is embedded length-prefixed by its own contract when set.
 * Nothing in this contract ties type to which objects are present, so any combination, including
 * none, serializes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpdateGuildJurisdictionMessage")]
    public class ReqUpdateGuildJurisdictionMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqUpdateGuildJurisdiction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqUpdateGuildJurisdiction)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null by default. A reader that sees no tag 2 leaves it null, so consumers need a null
        /// check before reading its members.
        /// </summary>
        private GuildJurisdiction _deputyLeaderGuildJurisdiction = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deputyLeaderGuildJurisdiction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildJurisdiction deputyLeaderGuildJurisdiction
        {
            get { return _deputyLeaderGuildJurisdiction; }
            set { _deputyLeaderGuildJurisdiction = value; }
        }
        private long _guildId;
        /// <summary>
        /// Tag numbers, not declaration order, fix the wire layout, so moving this property would
        /// not change the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private int _type;
        /// <summary>
        /// Zero equals the default and is omitted, so a type of zero and an unset type decode
        /// alike.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private AutomaticHelpCondition _automaticHelpCondition = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"automaticHelpCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AutomaticHelpCondition automaticHelpCondition
        {
            get { return _automaticHelpCondition; }
            set { _automaticHelpCondition = value; }
        }
        private AutomaticTirenCondition _automaticTirenCondition = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"automaticTirenCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AutomaticTirenCondition automaticTirenCondition
        {
            get { return _automaticTirenCondition; }
            set { _automaticTirenCondition = value; }
        }
        /// <summary>
        /// As with tags 2, 5 and 6, leaving this null sends nothing. Setting an empty instance
        /// still writes a zero-length tag 7 entry, which a reader turns into a non-null object.
        /// </summary>
        private GuildChallengeSetting _guildChallengeSetting = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guildChallengeSetting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildChallengeSetting guildChallengeSetting
        {
            get { return _guildChallengeSetting; }
            set { _guildChallengeSetting = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
