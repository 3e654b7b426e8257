/*
 * Pairs an AttributeType with an integer value as a nested protobuf-net message. It has no message
 * id field. The enum is written as its numeric value, and the amount as a two's-complement varint.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FiveElementAttr")]
    public class FiveElementAttr : global::ProtoBuf.IExtensible
    {
        private AttributeType _type;
        /// <summary>
        /// Enums are written as their underlying number. The member whose value is 0 is the
        /// default, is omitted, and reads back when tag 1 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(AttributeType))]
        public AttributeType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _attrValue;
        /// <summary>
        /// Negative amounts are allowed by the encoding but take ten bytes. A value of 0 is not
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attrValue
        {
            get { return _attrValue; }
            set { _attrValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
