/*
 * Preset to MID.ReqShopList, it has one ShopType enum field on tag 2. The enum is written as its
 * integer value, and only when it differs from the enum's zero value.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqShopListMessage")]
    public class ReqShopListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqShopList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqShopList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// If type stays at default(ShopType), the enum's zero value, no type field is sent at all,
        /// and the receiver sees that same zero value.
        /// </summary>
        private ShopType _type = default(ShopType);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(ShopType))]
        public ShopType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
