/*
 * Holds a level, a list of PetAptitude entries and a nested PetSkillInfo for one pet. protobuf-net
 * carries it as a nested message inside other messages.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAttribute")]
    public class PetAttribute : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Getter-only and created up front, so it never reads back null. Readers append into it,
        /// and each PetAptitude is written as a separate field 2 record with tag byte 18.
        /// </summary>
        private readonly List<PetAptitude> _aptitude = new List<PetAptitude>();
        [global::ProtoBuf.ProtoMember(2, Name=@"aptitude", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetAptitude> aptitude
        {
            get { return _aptitude; }
        }
        /// <summary>
        /// Field 3 nested message. It is omitted while null and reads back null when absent.
        /// </summary>
        private PetSkillInfo _skillInfo;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetSkillInfo skillInfo
        {
            get { return _skillInfo; }
            set { _skillInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
