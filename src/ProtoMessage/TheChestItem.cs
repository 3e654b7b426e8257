/*
 * Holds one chest entry's status, quality, sort key and purchase time as a protobuf-net message
 * with tags 1 to 4. Every member starts at zero, matches its DefaultValue and is omitted while
 * zero, so an untouched item serializes to no bytes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TheChestItem")]
    public class TheChestItem : global::ProtoBuf.IExtensible
    {
        private int _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _quality;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        /// <summary>
        /// sort is an int written as a varint like the others; nothing in this message orders items
        /// by it.
        /// </summary>
        private int _sort;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// purchase_time is a long varint whose unit this type does not fix; after decoding, a zero
        /// time cannot be told apart from an unset one.
        /// </summary>
        private long _purchase_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"purchase_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long purchase_time
        {
            get { return _purchase_time; }
            set { _purchase_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
