/*
 * Declares a protobuf-net contract carrying a message id, an optional nested GuildApplyTime record
 * and a long onekeyTime. All three are skipped on write when at their defaults.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildApplyTimeMessage")]
    public class ResGuildApplyTimeMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildApplyTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildApplyTime)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null by default, and a reader leaves it null when tag 2 is absent, so code reading
        /// guildApply must allow for null.
        /// </summary>
        private GuildApplyTime _guildApply = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildApply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildApplyTime guildApply
        {
            get { return _guildApply; }
            set { _guildApply = value; }
        }
        /// <summary>
        /// A long varint under tag 3. Values up to 127 take one byte after the tag byte 0x18, and
        /// negative values always take ten bytes.
        /// </summary>
        private long _onekeyTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"onekeyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long onekeyTime
        {
            get { return _onekeyTime; }
            set { _onekeyTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
