/*
 * Protobuf-net request under the ReqTransmit message id that carries a single integer transmit id
 * on tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTransmitMessage")]
    public class ReqTransmitMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqTransmit;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqTransmit)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Zero is both the field's initial value and its declared default, so an id of zero is
        /// never written and the receiver sees it only as an absent field. Ids stay within the
        /// 32-bit signed range.
        /// </summary>
        private int _transmitId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"transmitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int transmitId
        {
            get { return _transmitId; }
            set { _transmitId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
