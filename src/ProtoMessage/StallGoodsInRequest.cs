/*
 * Defines a request message with seven fields under tags 1 to 7: the identifier, itemId, modelId,
 * price, num, price_rate and myStallId. All are scalars with zero defaults, so only the non-zero
 * ones are written. The class performs no checks on price, num or price_rate.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsInRequest")]
    public class StallGoodsInRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsInReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsInReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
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
        /// price is a long. A value of 500 needs 9 bits, so it encodes as a two-byte varint at
        /// seven bits per byte, while 0 is omitted entirely.
        /// </summary>
        private long _price;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// num is an int stored apart from price. This message never multiplies the two, so any
        /// total is not carried here.
        /// </summary>
        private int _num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// price_rate is a separate int from price. Nothing in this class relates the two or
        /// defines a scale for it.
        /// </summary>
        private int _price_rate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"price_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price_rate
        {
            get { return _price_rate; }
            set { _price_rate = value; }
        }
        /// <summary>
        /// Tag 7 follows price_rate, although myStallId sits at tag 2 in StallGoodsDetailRequest
        /// and StallGoodsOutRequest. Tag numbers are per message and must not be aligned across
        /// them.
        /// </summary>
        private long _myStallId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"myStallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
