/*
 * Carries a single Friends record, target, under MID.TradeP2PInviteResponse as a protobuf-net
 * contract.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTradeP2PInvite")]
    public class ResTradeP2PInvite : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.TradeP2PInviteResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TradeP2PInviteResponse)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null by default and not written while null. A reply without field 2 leaves target null,
        /// so a receiver must check it before reading any Friends fields.
        /// </summary>
        private Friends _target = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Friends target
        {
            get { return _target; }
            set { _target = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
