/*
 * Describes one guild science entry as a type code with its level and experience. These are three
 * optional varint integers whose zero values protobuf-net leaves out.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildScience")]
    public class GuildScience : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// type uses key 0x08. A message with type 0 and level 2 encodes only as 0x10 0x02, because
        /// the zero type is dropped.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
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
        /// experience uses key 0x18 and follows the same rule of omitting zero.
        /// </summary>
        private int _experience;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int experience
        {
            get { return _experience; }
            set { _experience = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
