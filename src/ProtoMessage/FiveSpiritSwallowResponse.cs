/*
 * Carries a reply identified by msgID, with a FiveSpirit object in field 2 and an int pos in field
 * 3, as a protobuf-net contract. Each property maps to one field tag, and writer and reader must
 * agree on these numbers, not on the property names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritSwallowResponse")]
    public class FiveSpiritSwallowResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue attribute must name the same MID. A value equal to
        /// the default is left off the wire, so the reader gets it back only from this initializer.
        /// </summary>
        private MID _msgID = MID.FiveSpiritSwallowRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritSwallowRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private FiveSpirit _spirit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FiveSpirit spirit
        {
            get { return _spirit; }
            set { _spirit = value; }
        }
        /// <summary>
        /// A pos of 0 is not written at all. A pos of 3 goes out as key byte 0x18 (field 3 shifted
        /// left by 3, varint wire type) followed by 0x03.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
