/*
 * Wraps one optional PlayerAttribute on tag 2 behind message id ResPlayerInfo for protobuf-net.
 * Tags this contract does not know are kept in the extension object, so they survive a
 * re-serialize.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerInfoMessage")]
    public class ResPlayerInfoMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResPlayerInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPlayerInfo)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null unless set or received. A null value is skipped on write, so absence and null look
        /// the same to the reader.
        /// </summary>
        private PlayerAttribute _playerAttribute = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerAttribute playerAttribute
        {
            get { return _playerAttribute; }
            set { _playerAttribute = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
