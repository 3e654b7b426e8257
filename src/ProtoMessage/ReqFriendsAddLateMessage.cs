/*
 * Request naming one target player by a long targetPlayerId beside its MID, mapped to protobuf-net
 * fields 1 and 2 with unknown fields preserved.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFriendsAddLateMessage")]
    public class ReqFriendsAddLateMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equals its DefaultValue, so it is not serialized while it holds that value.
        /// </summary>
        private MID _msgID = MID.ReqFriendsAddLate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqFriendsAddLate)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Varint under key 0x10. A targetPlayerId of 0 is omitted and reads back as 0.
        /// </summary>
        private long _targetPlayerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetPlayerId
        {
            get { return _targetPlayerId; }
            set { _targetPlayerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
