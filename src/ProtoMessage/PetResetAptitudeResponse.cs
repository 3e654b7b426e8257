/*
 * Returns a petId together with a repeated PetAptitude list at tag 3 and a nested PetSkillInfo at
 * tag 4. PetInfo keeps aptitude and skill data under separate plain and NotSave tags, but this
 * message has a single list and a single skill object. Which of the PetInfo pair a receiver
 * updates is not decided here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetResetAptitudeResponse")]
    public class PetResetAptitudeResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetResetAptitudeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetResetAptitudeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _petId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        /// <summary>
        /// Decoding appends each tag-3 entry to this list. An empty list writes nothing and decodes
        /// as empty.
        /// </summary>
        private readonly List<PetAptitude> _aptitude = new List<PetAptitude>();
        [global::ProtoBuf.ProtoMember(3, Name=@"aptitude", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetAptitude> aptitude
        {
            get { return _aptitude; }
        }
        /// <summary>
        /// This is null unless assigned or present in the payload, and a null value writes no tag
        /// 4.
        /// </summary>
        private PetSkillInfo _skillInfo;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
