/*
 * Defines a protobuf-net message holding an EquipPart equipPosType, an int level and an int value
 * under tags 1 to 3.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Strengthen")]
    public class Strengthen : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The enum is written as a varint of its underlying number, so renumbering EquipPart
        /// members changes what existing data decodes to. The default member is not written.
        /// </summary>
        private EquipPart _equipPosType = default(EquipPart);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipPosType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(EquipPart))]
        public EquipPart equipPosType
        {
            get { return _equipPosType; }
            set { _equipPosType = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// The property is named value, so inside its setter the contextual keyword and the member
        /// share a name. The setter still assigns the incoming argument to _value.
        /// </summary>
        private int _value;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
