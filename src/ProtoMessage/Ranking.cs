/*
 * Describes one ranking entry as a protobuf message with two 64-bit values, an int and an optional
 * nested ModelPlayer. Each is written by protobuf-net under a fixed field number and skipped when
 * it equals its declared default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ranking")]
    public class Ranking : global::ProtoBuf.IExtensible
    {
        private long _data;
        /// <summary>
        /// TwosComplement writes a plain varint, so a value of 1 takes one byte while a negative
        /// data value, such as -1, always costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long data
        {
            get { return _data; }
            set { _data = value; }
        }
        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _sort;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// This is null by default, and with DefaultValue(null) it is left off the wire when unset,
        /// so a reader must handle playInfo being null.
        /// </summary>
        private ModelPlayer _playInfo = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ModelPlayer playInfo
        {
            get { return _playInfo; }
            set { _playInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
