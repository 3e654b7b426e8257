/*
 * Protobuf-net response under ResBuyGoods that pairs one nested ShopGoodsInfo object with an
 * integer count.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuyGoodsMessage")]
    public class ResBuyGoodsMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResBuyGoods;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResBuyGoods)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null until set. While it is null, tag 2 is omitted, and a reader that gets no tag 2
        /// leaves it null, so the count may arrive without any goods object attached.
        /// </summary>
        private ShopGoodsInfo _goodsInfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ShopGoodsInfo goodsInfo
        {
            get { return _goodsInfo; }
            set { _goodsInfo = value; }
        }
        private int _num;
        /// <summary>
        /// A count of zero equals the default and is not sent. For example, num 3 encodes as the
        /// tag 3 key followed by the single varint byte 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
