/*
 * Describes one stall listing as a protobuf-net message, used by the stall detail, list, my-list
 * and goods responses. It nests an ItemAttribute sub-message at tag 1 and adds currency_type, num,
 * price, create_time, modelId, playerName, stallId and status at tags 2 to 9. Scalars default to
 * zero and strings to empty, and those defaults are not written.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StallItemAttribute")]
    public class StallItemAttribute : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null and is written only when set. As a nested message it goes out
        /// length-prefixed, and on read protobuf-net creates an ItemAttribute when tag 1 appears.
        /// </summary>
        private ItemAttribute _itemAttribute = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ItemAttribute itemAttribute
        {
            get { return _itemAttribute; }
            set { _itemAttribute = value; }
        }
        private int _currency_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currency_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currency_type
        {
            get { return _currency_type; }
            set { _currency_type = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// price is a long kept beside the int currency_type. This class never converts or checks
        /// either of them.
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
        /// create_time is a long with no unit stated in this class. A value of 0 is omitted, so a
        /// missing timestamp reads back as 0.
        /// </summary>
        private long _create_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// Defaults to the empty string. If a caller assigns null, protobuf-net skips writing it.
        /// </summary>
        private string _playerName = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private long _stallId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long stallId
        {
            get { return _stallId; }
            set { _stallId = value; }
        }
        /// <summary>
        /// status is an int whose values are not defined here. The default 0 is omitted on write,
        /// and a negative value costs ten bytes as a varint.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
