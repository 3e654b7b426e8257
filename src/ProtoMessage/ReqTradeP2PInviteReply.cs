/*
 * Protobuf-net request under TradeP2PInviteReplyRequest that pairs a 64-bit player id with a
 * boolean answer. Both are optional on the wire and default to zero and false.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTradeP2PInviteReply")]
    public class ReqTradeP2PInviteReply : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.TradeP2PInviteReplyRequest;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TradeP2PInviteReplyRequest)]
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
        private bool _replyType;
        /// <summary>
        /// DataFormat.Default for a bool writes a one-byte varint of 1 for true. False equals the
        /// declared default and is omitted, so a false reply arrives as an absent field that
        /// deserializes to false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"replyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool replyType
        {
            get { return _replyType; }
            set { _replyType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
