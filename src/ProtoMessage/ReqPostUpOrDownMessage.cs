/*
 * Preset to MID.ReqPostUpOrDown, it pairs a long playerId with a GuildPost enum value. Both are
 * optional varints, so a playerId of 0 or the zero GuildPost value is left out and read back as
 * that same default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPostUpOrDownMessage")]
    public class ReqPostUpOrDownMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqPostUpOrDown;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqPostUpOrDown)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _playerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// default(GuildPost) is the enum's zero value whether or not a member is declared for it.
        /// The enum is written as its underlying integer under tag 3.
        /// </summary>
        private GuildPost _post = default(GuildPost);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(GuildPost))]
        public GuildPost post
        {
            get { return _post; }
            set { _post = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
