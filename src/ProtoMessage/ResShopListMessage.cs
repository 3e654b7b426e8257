/*
 * Describes a shop listing as a protobuf-net contract: a MID tag, a ShopType and the ShopGoodsInfo
 * entries. type and msgID are skipped on write while they equal their defaults. The goods list
 * always exists as an object, and only its elements go on the wire.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShopListMessage")]
    public class ResShopListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResShopList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResShopList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// An unset type equals default(ShopType), which matches the DefaultValue. It is therefore
        /// not written, and it reads back as that same default.
        /// </summary>
        private ShopType _type = default(ShopType);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(ShopType))]
        public ShopType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so callers fill it with Add rather than replacing it, and
        /// protobuf-net adds decoded entries into it. Each element is written as its own
        /// length-delimited field 3.
        /// </summary>
        private readonly List<ShopGoodsInfo> _goodsID = new List<ShopGoodsInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"goodsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ShopGoodsInfo> goodsID
        {
            get { return _goodsID; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
