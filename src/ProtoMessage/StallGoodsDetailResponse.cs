/*
 * Defines a response message with an identifier, one nested StallItemAttribute, a long
 * standard_price, and two ints, countDown and channel, under tags 1 to 5. The nested item is
 * written as a length-prefixed sub-message, and every scalar left at 0 is omitted.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallGoodsDetailResponse")]
    public class StallGoodsDetailResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.StallGoodsDetailRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.StallGoodsDetailRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Starts null and is written only when set. A reader gets null when the sender left it
        /// out, so code reading it has to handle null before touching its fields.
        /// </summary>
        private StallItemAttribute _item = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public StallItemAttribute item
        {
            get { return _item; }
            set { _item = value; }
        }
        private long _standard_price;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"standard_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long standard_price
        {
            get { return _standard_price; }
            set { _standard_price = value; }
        }
        /// <summary>
        /// countDown is a plain int varint with no unit stated in this class. A negative value is
        /// accepted and costs ten bytes on the wire.
        /// </summary>
        private int _countDown;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int countDown
        {
            get { return _countDown; }
            set { _countDown = value; }
        }
        private int _channel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// Stores fields with unknown tags while reading, so they are written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
