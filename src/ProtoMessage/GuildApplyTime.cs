/*
 * Pairs a guild id with a surplusTime value as a protobuf message. Both are 64-bit varints under
 * tags 1 and 2 and are dropped from the output when zero, so a reader cannot tell a zero value
 * from an absent one.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildApplyTime")]
    public class GuildApplyTime : global::ProtoBuf.IExtensible
    {
        private long _guildId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        /// <summary>
        /// Negative values are accepted, but under twos-complement varint encoding each one costs
        /// ten bytes on the wire.
        /// </summary>
        private long _surplusTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long surplusTime
        {
            get { return _surplusTime; }
            set { _surplusTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
