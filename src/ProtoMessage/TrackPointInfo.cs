/*
 * Holds three value slots, an int, a long and a bool, in one protobuf-net message under tags 1 to
 * 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrackPointInfo")]
    public class TrackPointInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A slot that still holds its zero or false default is left out when serializing, so a
        /// reader sees missing slots as those defaults and cannot tell which slots a sender set.
        /// </summary>
        private int _valueI;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"valueI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int valueI
        {
            get { return _valueI; }
            set { _valueI = value; }
        }
        private long _valueL;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"valueL", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long valueL
        {
            get { return _valueL; }
            set { _valueL = value; }
        }
        private bool _valueB;
        /// <summary>
        /// Only true is ever written, as a varint of 1, because false is the default and is
        /// skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"valueB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool valueB
        {
            get { return _valueB; }
            set { _valueB = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
