/*
 * Declares protobuf-net wire contracts for pet request and response messages and for the records
 * they nest, with no logic beyond property access. Each top-level message puts a MID at tag 1, and
 * both its field initializer and its DefaultValue name the same member. A freshly built message
 * therefore leaves tag 1 off the wire, and a reader using the same class gets the id back from the
 * initializer. BattleMove, PetSkillInfo and PetExplore have no msgID; the first two travel nested
 * inside the battle move and skill list messages. Every class implements IExtensible, so tags
 * missing from its contract are kept in a per-instance buffer and written out again when the
 * object is reserialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// A reply with four optional scalar fields. Each field is skipped on write while it equals its
    /// DefaultValue, so only values that differ from those defaults reach the wire.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetReviveResponse")]
    public class PetReviveResponse : IExtensible
    {
        /// <summary>
        /// Keep this initializer and the DefaultValue on msgID naming the same MID member. A value
        /// equal to DefaultValue is not written, so the reader's copy comes only from this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.PetReviveRes;
        private int _hp;
        private long _petId;
        /// <summary>
        /// Starts at the enum's zero value after construction, and stays there on read when tag 4
        /// is absent.
        /// </summary>
        private Pet_State _state;
        /// <summary>
        /// Buffer for tags this contract does not declare. It stays null until the library asks for
        /// it with createIfMissing true, so a message without unknown fields allocates nothing
        /// here.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Written only when changed from PetReviveRes, because IsRequired is false and a
        /// DefaultValue is given.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetReviveRes)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        /// <summary>
        /// A plain varint (TwosComplement) rather than ZigZag. Small positive hp values take one or
        /// two bytes, but a negative one such as -1 takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int hp { get { return _hp; } set { _hp = value; } }

        /// <summary>
        /// Example: petId 300 is written as tag byte 0x18 (field 3, varint) followed by 0xAC 0x02.
        /// A petId of 0 is omitted entirely.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        /// <summary>
        /// A state equal to Pet_State.Rest is not written, so on read it is recovered only through
        /// the field's starting value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(Pet_State.Rest)]
        public Pet_State state { get { return _state; } set { _state = value; } }

        /// <summary>
        /// An explicit implementation, so it is reachable only through IExtensible.
        /// Extensible.GetExtensionObject creates the buffer through the ref field when
        /// createIfMissing is true and otherwise hands back the current one, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Names a pet by petId at tag 3 and carries an int type at tag 2. Both are left off the wire
    /// when zero, so a zero type and a missing type read back the same.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetRemoveRequest")]
    public class PetRemoveRequest : IExtensible
    {
        private MID _msgID = MID.PetRemoveReq;
        private int _type;
        private long _petId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetRemoveReq)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int type { get { return _type; } set { _type = value; } }

        [ProtoMember(3, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// petId uses tag 3 here, matching PetRemoveRequest, and no tag 2 is declared. A tag 2 that
    /// arrives is not mapped to a property and is kept in the extension buffer instead.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetRemoveResponse")]
    public class PetRemoveResponse : IExtensible
    {
        private MID _msgID = MID.PetRemoveRes;
        private long _petId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetRemoveRes)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(3, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries two optional BattleMove sub-messages. Each one is written as a length-delimited
    /// nested message (DataFormat.Default) and is dropped entirely when null, which is its state
    /// after construction.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleMoveRequest")]
    public class PetBattleMoveRequest : IExtensible
    {
        private MID _msgID = MID.PetBattleMoveReq;
        private BattleMove _moveOut;
        private BattleMove _moveIn;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleMoveReq)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        /// <summary>
        /// An absent tag leaves moveOut null, so check it before reading petId, type or pos.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "moveOut", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BattleMove moveOut { get { return _moveOut; } set { _moveOut = value; } }

        [ProtoMember(3, IsRequired = false, Name = "moveIn", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BattleMove moveIn { get { return _moveIn; } set { _moveIn = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses the same tags and types as PetBattleMoveRequest. Bytes of one decode into the other
    /// field for field, except that msgID falls back to each class's own initializer when tag 1 was
    /// skipped.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleMoveResponse")]
    public class PetBattleMoveResponse : IExtensible
    {
        private MID _msgID = MID.PetBattleMoveRes;
        private BattleMove _moveOut;
        private BattleMove _moveIn;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleMoveRes)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "moveOut", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BattleMove moveOut { get { return _moveOut; } set { _moveOut = value; } }

        [ProtoMember(3, IsRequired = false, Name = "moveIn", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BattleMove moveIn { get { return _moveIn; } set { _moveIn = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A nested record without msgID. An all-default instance (0, 0, 0) encodes to zero bytes, so a
    /// present but empty moveOut travels as 0x12 0x00 (tag 2, length 0). It decodes to a non-null
    /// object holding zeros, which is not the same as null.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "BattleMove")]
    public class BattleMove : IExtensible
    {
        private long _petId;
        private int _type;
        private int _pos;
        private IExtension extensionObject;

        /// <summary>
        /// A 64-bit varint. A petId of 0 is omitted and reads back as 0, the same as if it had
        /// never been set.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// pos 0 cannot be told apart on the wire from an unset pos.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int pos { get { return _pos; } set { _pos = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Shares one layout with PetBattleRemoveResponse: msgID at tag 1 and petId at tag 2, both
    /// written only when they differ from their defaults.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleRemoveRequest")]
    public class PetBattleRemoveRequest : IExtensible
    {
        private MID _msgID = MID.PetBattleRemoveReq;
        private long _petId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleRemoveReq)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The same tags as PetBattleRemoveRequest, so only the msgID default separates the two when
    /// tag 1 is skipped.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleRemoveResponse")]
    public class PetBattleRemoveResponse : IExtensible
    {
        private MID _msgID = MID.PetBattleRemoveRes;
        private long _petId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleRemoveRes)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// msgID at tag 1 and petId at tag 2, matching the layout of the battle remove pair.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleAddRequest")]
    public class PetBattleAddRequest : IExtensible
    {
        private MID _msgID = MID.PetBattleAddReq;
        private long _petId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleAddReq)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Mirrors PetBattleAddRequest tag for tag, except for the msgID default.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleAddResponse")]
    public class PetBattleAddResponse : IExtensible
    {
        private MID _msgID = MID.PetBattleAddRes;
        private long _petId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleAddRes)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// petId is 64-bit while skillModelID and itemId are 32-bit. All three are varints, and a zero
    /// value is omitted.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "ReqSkillLearnMessage")]
    public class ReqSkillLearnMessage : IExtensible
    {
        private MID _msgID = MID.ReqSkillLearn;
        private long _petId;
        private int _skillModelID;
        private int _itemId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqSkillLearn)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        [ProtoMember(3, IsRequired = false, Name = "skillModelID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int skillModelID { get { return _skillModelID; } set { _skillModelID = value; } }

        [ProtoMember(4, IsRequired = false, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int itemId { get { return _itemId; } set { _itemId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Keeps petId and skillModelID at tags 2 and 3 as in ReqSkillLearnMessage, but type takes tag
    /// 4 and itemId moves to tag 5. Decoding the request's bytes with this class would put the
    /// request's itemId into type.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "ResSkillLearnMessage")]
    public class ResSkillLearnMessage : IExtensible
    {
        private MID _msgID = MID.ResSkillLearn;
        private long _petId;
        private int _skillModelID;
        private int _type;
        private int _itemId;
        private int _removeSkillID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.ResSkillLearn)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        [ProtoMember(3, IsRequired = false, Name = "skillModelID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int skillModelID { get { return _skillModelID; } set { _skillModelID = value; } }

        [ProtoMember(4, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int type { get { return _type; } set { _type = value; } }

        [ProtoMember(5, IsRequired = false, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int itemId { get { return _itemId; } set { _itemId = value; } }

        /// <summary>
        /// Zero is omitted, so an explicit 0 and an absent field read back alike.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "removeSkillID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int removeSkillID { get { return _removeSkillID; } set { _removeSkillID = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Shares its layout with ResRemoveSkillMessage: msgID, then petId at tag 2, then skillModelID
    /// at tag 3.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "ReqRemoveSkillMessage")]
    public class ReqRemoveSkillMessage : IExtensible
    {
        private MID _msgID = MID.ReqRemoveSkill;
        private long _petId;
        private int _skillModelID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqRemoveSkill)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        [ProtoMember(3, IsRequired = false, Name = "skillModelID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int skillModelID { get { return _skillModelID; } set { _skillModelID = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The same tags and types as ReqRemoveSkillMessage, differing only in the msgID default.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "ResRemoveSkillMessage")]
    public class ResRemoveSkillMessage : IExtensible
    {
        private MID _msgID = MID.ResRemoveSkill;
        private long _petId;
        private int _skillModelID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.ResRemoveSkill)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        [ProtoMember(3, IsRequired = false, Name = "skillModelID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int skillModelID { get { return _skillModelID; } set { _skillModelID = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// skillInfo is a repeated field of nested PetSkillInfo messages. Each element gets its own tag
    /// 2 header and length prefix, and elements keep their list order.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "ResPetSkillMessage")]
    public class ResPetSkillMessage : IExtensible
    {
        private MID _msgID = MID.ResPetSkill;
        /// <summary>
        /// A get-only list created once per instance, which the library fills by adding through the
        /// getter. Deserializing into an instance that already holds entries therefore appends
        /// rather than replaces.
        /// </summary>
        private readonly List<PetSkillInfo> _skillInfo = new List<PetSkillInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPetSkill)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        /// <summary>
        /// No DefaultValue or IsRequired is given. An empty list writes nothing, and a reader
        /// always sees an empty list, never null.
        /// </summary>
        [ProtoMember(2, Name = "skillInfo", DataFormat = DataFormat.Default)]
        public List<PetSkillInfo> skillInfo { get { return _skillInfo; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds two repeated int lists. Without IsPacked, each element is written as its own
    /// tag-plus-varint pair; for example, fixedSkill [5, 7] becomes 0x08 0x05 0x08 0x07.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetSkillInfo")]
    public class PetSkillInfo : IExtensible
    {
        /// <summary>
        /// Both lists are readonly and never null. Duplicates and order are kept exactly as added
        /// or received.
        /// </summary>
        private readonly List<int> _fixedSkill = new List<int>();
        private readonly List<int> _randomSkill = new List<int>();
        private IExtension extensionObject;

        //固定技能
        [ProtoMember(1, Name = "fixedSkill", DataFormat = DataFormat.TwosComplement)]
        public List<int> fixedSkill { get { return _fixedSkill; } }

        //随机技能
        [ProtoMember(2, Name = "randomSkill", DataFormat = DataFormat.TwosComplement)]
        public List<int> randomSkill { get { return _randomSkill; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// instanceModelId sits at tag 2 and the repeated petId list at tag 3. Ids in the list keep
    /// their order, and duplicates are sent as given.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleInstanceAddRequest")]
    public class PetBattleInstanceAddRequest : IExtensible
    {
        private MID _msgID = MID.PetBattleInstanceAddReq;
        private int _instanceModelId;
        /// <summary>
        /// A readonly list filled through the getter. An empty list adds nothing to the payload.
        /// </summary>
        private readonly List<long> _petId = new List<long>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleInstanceAddReq)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, IsRequired = false, Name = "instanceModelId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int instanceModelId { get { return _instanceModelId; } set { _instanceModelId = value; } }

        [ProtoMember(3, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public List<long> petId { get { return _petId; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Here the petId list is at tag 2, whereas PetBattleInstanceAddRequest puts it at tag 3.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetBattleInstanceAddResponse")]
    public class PetBattleInstanceAddResponse : IExtensible
    {
        private MID _msgID = MID.PetBattleInstanceAddRes;
        private readonly List<long> _petId = new List<long>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetBattleInstanceAddRes)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        [ProtoMember(2, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public List<long> petId { get { return _petId; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A record without msgID holding eight optional varint fields at tags 1 to 8. Each is left off
    /// the wire when zero.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetExplore")]
    public class PetExplore : IExtensible
    {
        private long _exploreId;
        private int _star;
        private int _status;
        /// <summary>
        /// surplusTime and endTime are both 64-bit. A zero in either is omitted, so 0 and absent
        /// read back the same.
        /// </summary>
        private long _surplusTime;
        private int _languageId;
        private long _petId;
        private long _endTime;
        private int _petModelId;
        private IExtension extensionObject;

        //探险ID
        [ProtoMember(1, IsRequired = false, Name = "exploreId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long exploreId { get { return _exploreId; } set { _exploreId = value; } }

        //星级
        [ProtoMember(2, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int star { get { return _star; } set { _star = value; } }

        /// <summary>
        /// A status of 0 is not written and reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int status { get { return _status; } set { _status = value; } }

        //剩余时间
        [ProtoMember(4, IsRequired = false, Name = "surplusTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long surplusTime { get { return _surplusTime; } set { _surplusTime = value; } }

        //对话语言包ID
        [ProtoMember(5, IsRequired = false, Name = "languageId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int languageId { get { return _languageId; } set { _languageId = value; } }

        //指定宠物ID
        [ProtoMember(6, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long petId { get { return _petId; } set { _petId = value; } }

        //结束时间戳
        [ProtoMember(7, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long endTime { get { return _endTime; } set { _endTime = value; } }

        //宠物形象
        [ProtoMember(8, IsRequired = false, Name = "petModelId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int petModelId { get { return _petModelId; } set { _petModelId = value; } }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only msgID. A fresh instance therefore serializes to an empty payload, because msgID
    /// equals its DefaultValue and is skipped, and no extension data exists yet.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "PetExploreRequest")]
    public class PetExploreRequest : IExtensible
    {
        private MID _msgID = MID.PetExploreReq;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(MID.PetExploreReq)]
        public MID msgID { get { return _msgID; } set { _msgID = value; } }

        /// <summary>
        /// Unknown tags received with this request are kept here and written back out unchanged if
        /// the same instance is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
