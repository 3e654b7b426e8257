/*
 * Pairs an ItemAttribute with a price for a guild auction listing. The item is written as a
 * length-prefixed nested message under tag 1 and the price as a varint under tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildAuctionItem")]
    public class GuildAuctionItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null is the default, so a listing without an item omits tag 1 and deserializes with item
        /// still null.
        /// </summary>
        private ItemAttribute _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ItemAttribute item
        {
            get { return _item; }
            set { _item = value; }
        }
        private int _price;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
