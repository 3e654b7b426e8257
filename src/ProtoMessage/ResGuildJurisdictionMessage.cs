/*
 * Groups six optional nested records, each encoded by its own contract type, under one message id
 * in a protobuf-net contract. A record is written as a length-delimited sub-message under its tag
 * only when it is non-null. A reader leaves every absent record null, so consumers must handle any
 * subset being present.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildJurisdictionMessage")]
    public class ResGuildJurisdictionMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildJurisdiction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildJurisdiction)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Tags 2 and 3 share the GuildJurisdiction type, and only the tag number tells them apart
        /// on the wire. Swapping the numbers would swap the two values for any peer using the
        /// current numbering.
        /// </summary>
        private GuildJurisdiction _wangGuildJurisdiction = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wangGuildJurisdiction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildJurisdiction wangGuildJurisdiction
        {
            get { return _wangGuildJurisdiction; }
            set { _wangGuildJurisdiction = value; }
        }
        private GuildJurisdiction _deputyLeaderGuildJurisdiction = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"deputyLeaderGuildJurisdiction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildJurisdiction deputyLeaderGuildJurisdiction
        {
            get { return _deputyLeaderGuildJurisdiction; }
            set { _deputyLeaderGuildJurisdiction = value; }
        }
        /// <summary>
        /// Null means the record is absent. An empty but non-null instance is still written as a
        /// zero-length record under tag 4, which a reader turns into a non-null object.
        /// </summary>
        private AutomaticHelpCondition _automaticHelpCondition = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"automaticHelpCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AutomaticHelpCondition automaticHelpCondition
        {
            get { return _automaticHelpCondition; }
            set { _automaticHelpCondition = value; }
        }
        private AutomaticTirenCondition _automaticTirenCondition = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"automaticTirenCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AutomaticTirenCondition automaticTirenCondition
        {
            get { return _automaticTirenCondition; }
            set { _automaticTirenCondition = value; }
        }
        /// <summary>
        /// Deserializing into an existing object merges incoming fields into a guildBoss it already
        /// holds instead of replacing it.
        /// </summary>
        private GuildBoss _guildBoss = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildBoss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildBoss guildBoss
        {
            get { return _guildBoss; }
            set { _guildBoss = value; }
        }
        /// <summary>
        /// Tag 7 is the highest in use. A new member needs a tag that no member here has taken.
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
