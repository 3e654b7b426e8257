using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildApplyTimeMessage")]
    public class ResGuildApplyTimeMessage : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.ResGuildApplyTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildApplyTime)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
        private GuildApplyTime _guildApply = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildApply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GuildApplyTime guildApply
        {
            get { return _guildApply; }
            set { _guildApply = value; }
        }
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
