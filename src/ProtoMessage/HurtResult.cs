/*
 * Holds one damage entry, a hurtType code and a hurtValue amount, as a protobuf-net message listed
 * inside HurtResultInfo.hurtResult. Neither field is required, so a zero value is not written and
 * a missing tag reads back as zero.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"HurtResult")]
    public class HurtResult : ProtoBuf.IExtensible
    {
        public HurtResult() {}
        
        private int _hurtType;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hurtType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hurtType
        {
            get { return _hurtType; }
            set { _hurtType = value; }
        }
        private int _hurtValue;
        /// <summary>
        /// A negative hurtValue is still accepted, but as a two's-complement varint it takes ten
        /// bytes on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hurtValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hurtValue
        {
            get { return _hurtValue; }
            set { _hurtValue = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
