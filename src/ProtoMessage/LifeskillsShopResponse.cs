/*
 * Carries a fixed message ID plus a repeated list of LifeskillsShopItem, each item written as its
 * own length-prefixed tag 2 entry in list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LifeskillsShopResponse")]
    public class LifeskillsShopResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.LifeskillsShopRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LifeskillsShopRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly with no setter: the reader appends into this list, so reading into a used
        /// instance keeps the old items. An empty list sends nothing and reads back empty, never
        /// null.
        /// </summary>
        private readonly List<LifeskillsShopItem> _shopList = new List<LifeskillsShopItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"shopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LifeskillsShopItem> shopList
        {
            get { return _shopList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
