/*
 * Defines a protobuf-net message with an identifier preset to SilverInstanceLayerRes, an int layer
 * and a long silver under tags 1 to 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SilverInstanceLayerResponse")]
    public class SilverInstanceLayerResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so the identifier is not written unless it was changed. A
        /// reader that creates a fresh instance gets it back from this initializer instead.
        /// </summary>
        private MID _msgID = MID.SilverInstanceLayerRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.SilverInstanceLayerRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _layer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        /// <summary>
        /// A long varint holds any 64-bit value. Positive amounts up to 127 take one byte, and a
        /// zero is omitted entirely.
        /// </summary>
        private long _silver;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
