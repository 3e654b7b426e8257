/*
 * Defines a request message holding an identifier, a myStallId, a modelId and an itemId under tags
 * 1 to 4, serialized by protobuf-net. The same names appear with other tag numbers in
 * StallGoodsInRequest, where itemId is 2 and myStallId is 7. Each message must therefore be read
 * with its own contract.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsDetailRequest")]
    public class StallGoodsDetailRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsDetailReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsDetailReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Zero is the default and is omitted on write, so a reader can't tell a sent 0 from a
        /// field the sender left out.
        /// </summary>
        private long _myStallId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myStallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long myStallId
        {
            get { return _myStallId; }
            set { _myStallId = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// A long varint. An itemId of 300 needs 9 bits and so encodes in two bytes, at seven bits
        /// per byte.
        /// </summary>
        private long _itemId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
