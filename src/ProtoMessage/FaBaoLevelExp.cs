/*
 * A nested protobuf-net message pairing an id with an exp value, both varint integers. It is used
 * as the levelExp member of FaBaoInfoResponse. Both fields are omitted when zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoLevelExp")]
    public class FaBaoLevelExp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1. A zero id costs no bytes, so a message with only exp set encodes as just the
        /// field 2 pair.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Field 2 varint; for example, exp 300 encodes as key byte 0x10 followed by 0xAC 0x02.
        /// </summary>
        private int _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Retains unknown fields between read and write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
