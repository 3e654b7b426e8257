/*
 * Sends ShopGoodsInfo entries under MID.ResShopNumList as a protobuf-net contract. It uses the
 * same element type as the shop list message, but here the entries go in field 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShopNumListMessage")]
    public class ResShopNumListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResShopNumList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResShopNumList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Elements are appended in stream order on read. An empty list writes nothing for field 2
        /// and reads back as an empty list, never null.
        /// </summary>
        private readonly List<ShopGoodsInfo> _goodsInfo = new List<ShopGoodsInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"goodsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ShopGoodsInfo> goodsInfo
        {
            get { return _goodsInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
