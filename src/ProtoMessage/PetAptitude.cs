/*
 * Holds one aptitude entry: an enum type with an int value and an int maxValue. protobuf-net sends
 * it as a nested message inside PetAttribute's list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAptitude")]
    public class PetAptitude : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The enum is written as a varint of its underlying int. Its zero member equals the
        /// default, so it is not written and reads back as that same member.
        /// </summary>
        private PetAptitudeType _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(PetAptitudeType))]
        public PetAptitudeType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Nothing here ties value to maxValue. Both ints are sent exactly as set, and either is
        /// omitted when it is 0.
        /// </summary>
        private int _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private int _maxValue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
