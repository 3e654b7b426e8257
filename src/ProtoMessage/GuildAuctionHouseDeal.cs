/*
 * Records one auction house deal: the goods, the quantity, the player's name, the price and
 * whether the item is bound. Each field has its own tag from 1 to 5 and is skipped during
 * serialization while it holds its default. A freshly constructed deal, with zeros, an empty name
 * and bind false, therefore serializes to no field bytes at all.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildAuctionHouseDeal")]
    public class GuildAuctionHouseDeal : global::ProtoBuf.IExtensible
    {
        private int _goodsId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        private int _number;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, which matches its DefaultValue. An unset
        /// name is left out and reads back as empty.
        /// </summary>
        private string _playerName = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private int _price;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// Encoded as a varint of 0 or 1. False is the default and is therefore never written.
        /// </summary>
        private bool _bind;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool bind
        {
            get { return _bind; }
            set { _bind = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
