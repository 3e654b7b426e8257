/*
 * Request carrying one integer architecture_type beside its MID, serialized through protobuf-net
 * with any unrecognized fields preserved.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuildArchitectureUpMessage")]
    public class ReqGuildArchitectureUpMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to its DefaultValue MID.ReqGuildArchitectureUp, so it is omitted on write and
        /// restored by the initializer.
        /// </summary>
        private MID _msgID = MID.ReqGuildArchitectureUp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqGuildArchitectureUp)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Varint under key 0x10. An architecture_type of 0 is dropped, so a type of 0 cannot be
        /// told from an unset field, and a negative value takes ten bytes.
        /// </summary>
        private int _architecture_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"architecture_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int architecture_type
        {
            get { return _architecture_type; }
            set { _architecture_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
