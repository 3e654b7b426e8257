/*
 * Describes one pet as a protobuf-net message with sixteen tagged fields and no message ID of its
 * own. In this namespace it appears as a field inside PetListResponse and PetRanking. Scalars
 * cover identity, level, experience, health, state and points, while nested PetAbilityAttribute
 * and PetSkillInfo objects and two PetAptitude lists carry the detailed data. Aptitude and skill
 * data each appear twice, once under the plain names and once under the NotSave names, as separate
 * tags. Every scalar equal to its default is skipped on write.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetInfo")]
    public class PetInfo : global::ProtoBuf.IExtensible
    {
        private long _petId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// Initialized to an empty string to match its DefaultValue. An unnamed pet therefore
        /// writes nothing for tag 3 and decodes to empty text rather than null. Assigning null also
        /// leaves tag 3 unwritten.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// exp is a long while level is an int. PetExpChangeResponse reports currentExp with the
        /// same long type.
        /// </summary>
        private long _exp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _hp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// hp and hpMax are independent fields, and nothing here keeps hp at or below hpMax.
        /// </summary>
        private int _hpMax;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hpMax
        {
            get { return _hpMax; }
            set { _hpMax = value; }
        }
        /// <summary>
        /// The enum is encoded as its underlying integer. Its default is the enum's zero value,
        /// which is omitted on write, so a pet in that state sends no tag 8.
        /// </summary>
        private Pet_State _state;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Pet_State))]
        public Pet_State state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _reviveingTime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reviveingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reviveingTime
        {
            get { return _reviveingTime; }
            set { _reviveingTime = value; }
        }
        private int _starUpModelId;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"starUpModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int starUpModelId
        {
            get { return _starUpModelId; }
            set { _starUpModelId = value; }
        }
        private int _attrPoint;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"attrPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attrPoint
        {
            get { return _attrPoint; }
            set { _attrPoint = value; }
        }
        /// <summary>
        /// This nested message is null until assigned or decoded, so readers must null-check it. A
        /// null reference writes no tag 12.
        /// </summary>
        private PetAbilityAttribute _ability;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetAbilityAttribute ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
        /// <summary>
        /// Tags 13 and 14 share the PetAptitude element type but are separate lists. Decoding fills
        /// each one by its own tag, so swapping the tag numbers would move data between them.
        /// </summary>
        private readonly List<PetAptitude> _aptitude = new List<PetAptitude>();
        [global::ProtoBuf.ProtoMember(13, Name=@"aptitude", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetAptitude> aptitude
        {
            get { return _aptitude; }
        }
        private readonly List<PetAptitude> _aptitudeNotSave = new List<PetAptitude>();
        [global::ProtoBuf.ProtoMember(14, Name=@"aptitudeNotSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetAptitude> aptitudeNotSave
        {
            get { return _aptitudeNotSave; }
        }
        /// <summary>
        /// skillInfo at tag 15 and skillInfoNotSave at tag 16 are both nullable PetSkillInfo
        /// values. Either may be null independently of the other.
        /// </summary>
        private PetSkillInfo _skillInfo;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetSkillInfo skillInfo
        {
            get { return _skillInfo; }
            set { _skillInfo = value; }
        }
        private PetSkillInfo _skillInfoNotSave;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"skillInfoNotSave", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetSkillInfo skillInfoNotSave
        {
            get { return _skillInfoNotSave; }
            set { _skillInfoNotSave = value; }
        }
        /// <summary>
        /// Retains any tag this class does not map, so that tag survives re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
