/*
 * Protobuf-net request message tagged FiveSpiritSwallowReq that names a slot by element type and
 * position and lists the 64-bit ids to be consumed into it. The scalar fields are omitted at their
 * defaults. The id list writes nothing when empty, so the zero element type, position 0 and no ids
 * all encode to an empty body.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveSpiritSwallowRequest")]
    public class FiveSpiritSwallowRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted while equal to its DefaultValue, and supplied by this initializer when read.
        /// </summary>
        private MID _msgID = MID.FiveSpiritSwallowReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FiveSpiritSwallowReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private Elements_Type _type;
        /// <summary>
        /// Tag 2 holds the Elements_Type number. The member with value 0 is what an absent field
        /// decodes to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Elements_Type))]
        public Elements_Type type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _pos;
        /// <summary>
        /// Tag 3 is a varint slot index. A value of 0 is not sent and reads the same as absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private readonly List<long> _id = new List<long>();
        /// <summary>
        /// A read-only list written unpacked under tag 4, one entry per id. Decoding into a reused
        /// instance appends to ids already there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
