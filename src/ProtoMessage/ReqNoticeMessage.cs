/*
 * Pairs msgID, preset to MID.ReqNotice, with a single int channelId. Both fields are optional, so
 * on the wire a channelId of 0 looks the same as an absent one.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNoticeMessage")]
    public class ReqNoticeMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqNotice;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqNotice)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Encoded as a varint under tag 2. A negative value takes ten bytes because TwosComplement
        /// sign-extends it to 64 bits, while 0 is omitted entirely.
        /// </summary>
        private int _channelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int channelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
