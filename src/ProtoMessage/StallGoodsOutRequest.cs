/*
 * Defines a request carrying only an identifier preset to StallGoodsOutReq and a long myStallId,
 * serialized by protobuf-net under tags 1 and 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsOutRequest")]
    public class StallGoodsOutRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsOutReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsOutReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A 0 here is the default and is omitted. A reader gets 0 both when 0 was sent and when
        /// the sender never set the field.
        /// </summary>
        private long _myStallId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myStallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long myStallId
        {
            get { return _myStallId; }
            set { _myStallId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
