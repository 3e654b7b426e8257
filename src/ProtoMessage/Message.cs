/*
 * Declares the protobuf-net wire contracts for equipment intensify, inherit, lucky, instructions
 * and jewel inlay, list and upgrade messages. Each top-level request or response class carries an
 * msgID as tag 1, and its field initializer and DefaultValue are the same MID member.
 * IntensifyInfo, JewelPos and JewelPosItem have no msgID and are only nested inside other
 * messages. None of the classes run any logic: property accessors only read or write their backing
 * fields, and every class routes unknown wire fields to a lazily created extension object. Field
 * tags and DataFormat decide the wire bytes, so changing either breaks compatibility with whatever
 * peer uses the same schema.
 */
namespace ProtoMessage
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// The wire name given here is used for schema generation and type lookup, so renaming the C#
    /// class alone does not change what a peer sees.
    /// </summary>
    [ProtoContract(Name="InstructionsRequest"), Serializable]
    public class InstructionsRequest : IExtensible
    {
        /// <summary>
        /// No initializer, so this is null on a new instance until it is set or read from the wire.
        /// </summary>
        private string _instructions;
        private MID _msgID = MID.InstructionsReq;
        private IExtension extensionObject;

        /// <summary>
        /// Marked required and given no DefaultValue, so protobuf-net does not skip writing it
        /// because of a default; all other scalar fields in these contracts are optional.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="instructions", DataFormat=DataFormat.Default)]
        public string instructions
        {
            get
            {
                return this._instructions;
            }
            set
            {
                this._instructions = value;
            }
        }

        /// <summary>
        /// The initializer and DefaultValue name the same MID member. Because they match,
        /// protobuf-net omits the field while it keeps that value, and a reader that finds tag 1
        /// missing still gets the right id from its own field initializer. If the two ever
        /// differed, an omitted msgID would deserialize to the initializer rather than to the
        /// declared default.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.InstructionsReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible implementation: protobuf-net calls it to store fields whose tags
        /// this class does not declare, so they survive a read and rewrite.
        /// Extensible.GetExtensionObject creates the store in extensionObject only when
        /// createIfMissing is true, so messages without unknown fields never allocate one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying a single intensifyAwaken count beside its msgID.
    /// </summary>
    [ProtoContract(Name="IntensifyAwakenChangeResponse"), Serializable]
    public class IntensifyAwakenChangeResponse : IExtensible
    {
        private int _intensifyAwaken;
        private MID _msgID = MID.IntensifyAwakenChangeRes;
        private IExtension extensionObject;

        /// <summary>
        /// With DefaultValue(0), a value of 0 is never written; the reader sees the field as absent
        /// and keeps its own zero. A value of 3 is written as tag byte 0x10 (field 2, varint)
        /// followed by 0x03.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="intensifyAwaken", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int intensifyAwaken
        {
            get
            {
                return this._intensifyAwaken;
            }
            set
            {
                this._intensifyAwaken = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyAwakenChangeRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested message with no msgID: a per-position intensify level, used both as list elements in
    /// IntensifyInfoResponse and singly in IntensifyUpResponse.
    /// </summary>
    [ProtoContract(Name="IntensifyInfo"), Serializable]
    public class IntensifyInfo : IExtensible
    {
        private int _intensifyLevel;
        /// <summary>
        /// Starts at EquipPart.Length, the same value as the DefaultValue below, so an instance
        /// whose position was never set writes no tag 1 at all.
        /// </summary>
        private EquipPart _equipPosType = EquipPart.Length;
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement makes this a plain varint: level 5 encodes as 0x10 0x05, while any
        /// negative level takes ten bytes because int32 is sign-extended to 64 bits on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="intensifyLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int intensifyLevel
        {
            get
            {
                return this._intensifyLevel;
            }
            set
            {
                this._intensifyLevel = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response that returns any number of IntensifyInfo entries under repeated tag 2.
    /// </summary>
    [ProtoContract(Name="IntensifyInfoResponse"), Serializable]
    public class IntensifyInfoResponse : IExtensible
    {
        /// <summary>
        /// Readonly and created eagerly, so the getter never returns null. protobuf-net fills it by
        /// adding to this same list during deserialization, and callers populate it with Add rather
        /// than assignment.
        /// </summary>
        private readonly List<IntensifyInfo> _intensifyInfo = new List<IntensifyInfo>();
        private MID _msgID = MID.IntensifyInfoRes;
        private IExtension extensionObject;

        /// <summary>
        /// Repeated field: each element is written as its own length-delimited tag 2 record, and an
        /// empty list writes nothing. There is no IsRequired or DefaultValue because neither
        /// applies to a collection.
        /// </summary>
        [ProtoMember(2, Name="intensifyInfo", DataFormat=DataFormat.Default)]
        public List<IntensifyInfo> intensifyInfo
        {
            get
            {
                return this._intensifyInfo;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyInfoRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request naming two items, each with its own equipment position: a main item under tags 2 and
    /// 3 and an inherit item under tags 4 and 5.
    /// </summary>
    [ProtoContract(Name="IntensifyInheritRequest"), Serializable]
    public class IntensifyInheritRequest : IExtensible
    {
        /// <summary>
        /// Both item ids start at 0, matching DefaultValue(0L) on their properties, so an unset id
        /// is not sent.
        /// </summary>
        private long _mainItemId;
        private EquipPart _mainEquipPosType = EquipPart.Length;
        private long _inheritItemId;
        private EquipPart _inheritEquipPosType = EquipPart.Length;
        private MID _msgID = MID.IntensifyInheritReq;
        private IExtension extensionObject;

        /// <summary>
        /// Attribute order within the brackets and property order in the class have no effect. Only
        /// the tag number matters, and protobuf-net writes fields in ascending tag order regardless
        /// of declaration order.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="inheritItemId", DataFormat=DataFormat.TwosComplement)]
        public long inheritItemId
        {
            get
            {
                return this._inheritItemId;
            }
            set
            {
                this._inheritItemId = value;
            }
        }

        /// <summary>
        /// Like every EquipPart field in these contracts, it is encoded as the enum's underlying
        /// integer, so the enum values must agree with the peer's.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="inheritEquipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart inheritEquipPosType
        {
            get
            {
                return this._inheritEquipPosType;
            }
            set
            {
                this._inheritEquipPosType = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="mainItemId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long mainItemId
        {
            get
            {
                return this._mainItemId;
            }
            set
            {
                this._mainItemId = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="mainEquipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart mainEquipPosType
        {
            get
            {
                return this._mainEquipPosType;
            }
            set
            {
                this._mainEquipPosType = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyInheritReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response mirroring the inherit request's layout, with the two item ids replaced by full
    /// Equipment objects under the same tags 2 and 4.
    /// </summary>
    [ProtoContract(Name="IntensifyInheritResponse"), Serializable]
    public class IntensifyInheritResponse : IExtensible
    {
        private Equipment _mainEquipment;
        private EquipPart _mainEquipPosType = EquipPart.Length;
        private Equipment _inheritEquipment;
        private EquipPart _inheritEquipPosType = EquipPart.Length;
        private MID _msgID = MID.IntensifyInheritRes;
        private IExtension extensionObject;

        /// <summary>
        /// Nested message with DefaultValue(null): a null reference is not written, and a reader
        /// that finds tag 4 missing leaves the property null, so consumers have to handle null
        /// here.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="inheritEquipment", DataFormat=DataFormat.Default), DefaultValue(null)]
        public Equipment inheritEquipment
        {
            get
            {
                return this._inheritEquipment;
            }
            set
            {
                this._inheritEquipment = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="inheritEquipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart inheritEquipPosType
        {
            get
            {
                return this._inheritEquipPosType;
            }
            set
            {
                this._inheritEquipPosType = value;
            }
        }

        /// <summary>
        /// Same null handling as inheritEquipment under tag 2; the two Equipment fields are set
        /// independently, so either can be present without the other.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="mainEquipment", DataFormat=DataFormat.Default), DefaultValue(null)]
        public Equipment mainEquipment
        {
            get
            {
                return this._mainEquipment;
            }
            set
            {
                this._mainEquipment = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="mainEquipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart mainEquipPosType
        {
            get
            {
                return this._mainEquipPosType;
            }
            set
            {
                this._mainEquipPosType = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyInheritRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its only field is msgID. While msgID keeps its initial value it is omitted, so the
    /// serialized body is empty, and the receiver identifies the message only by context plus its
    /// own initializer.
    /// </summary>
    [ProtoContract(Name="IntensifyLuckyRequest"), Serializable]
    public class IntensifyLuckyRequest : IExtensible
    {
        private MID _msgID = MID.IntensifyLuckyReq;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyLuckyReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying only an intensifyAwaken count besides msgID.
    /// </summary>
    [ProtoContract(Name="IntensifyLuckyResponse"), Serializable]
    public class IntensifyLuckyResponse : IExtensible
    {
        private int _intensifyAwaken;
        private MID _msgID = MID.IntensifyLuckyRes;
        private IExtension extensionObject;

        /// <summary>
        /// Uses tag 3, not tag 2 as the same-named field does in IntensifyAwakenChangeResponse.
        /// Tags must match the peer's schema per message, so the two cannot be aligned from this
        /// side alone.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="intensifyAwaken", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int intensifyAwaken
        {
            get
            {
                return this._intensifyAwaken;
            }
            set
            {
                this._intensifyAwaken = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyLuckyRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same field layout and tags as IntensifyUpRequest; the two differ only in the MID used for
    /// msgID.
    /// </summary>
    [ProtoContract(Name="IntensifyOnekeyUpRequest"), Serializable]
    public class IntensifyOnekeyUpRequest : IExtensible
    {
        private int _is_talisman;
        private EquipPart _equipPosType = EquipPart.Length;
        private MID _msgID = MID.IntensifyOnekeyUpReq;
        private IExtension extensionObject;

        /// <summary>
        /// Sent as an int, not a bool, and passed through unchecked. 0 is the default and is
        /// omitted, so a peer cannot tell an explicit 0 from an unset value; any other integer,
        /// including 1, is written.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="is_talisman", DataFormat=DataFormat.TwosComplement)]
        public int is_talisman
        {
            get
            {
                return this._is_talisman;
            }
            set
            {
                this._is_talisman = value;
            }
        }

        /// <summary>
        /// Tag 3 follows is_talisman at tag 2, so the position comes after the flag on the wire
        /// even though both are optional.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyOnekeyUpReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request for one equipment position, with the same is_talisman flag and position fields as
    /// IntensifyOnekeyUpRequest.
    /// </summary>
    [ProtoContract(Name="IntensifyUpRequest"), Serializable]
    public class IntensifyUpRequest : IExtensible
    {
        private int _is_talisman;
        private EquipPart _equipPosType = EquipPart.Length;
        private MID _msgID = MID.IntensifyUpReq;
        private IExtension extensionObject;

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="is_talisman", DataFormat=DataFormat.TwosComplement)]
        public int is_talisman
        {
            get
            {
                return this._is_talisman;
            }
            set
            {
                this._is_talisman = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyUpReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response holding an integer status plus an optional nested IntensifyInfo.
    /// </summary>
    [ProtoContract(Name="IntensifyUpResponse"), Serializable]
    public class IntensifyUpResponse : IExtensible
    {
        /// <summary>
        /// A status of 0 equals the DefaultValue and is not written; the reader then gets 0 from
        /// the field's default. Other codes travel as varints, and a negative code takes ten bytes.
        /// </summary>
        private int _status;
        private IntensifyInfo _intensifyInfo;
        private MID _msgID = MID.IntensifyUpRes;
        private IExtension extensionObject;

        /// <summary>
        /// Null is the default, so a response without this entry omits tag 3 and deserializes with
        /// intensifyInfo null; readers should check it before use.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="intensifyInfo", DataFormat=DataFormat.Default), DefaultValue(null)]
        public IntensifyInfo intensifyInfo
        {
            get
            {
                return this._intensifyInfo;
            }
            set
            {
                this._intensifyInfo = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.IntensifyUpRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request addressing one grid slot on one equipment position, with an int type selector and a
    /// long item id.
    /// </summary>
    [ProtoContract(Name="JewelInLayRequest"), Serializable]
    public class JewelInLayRequest : IExtensible
    {
        private int _gridId;
        private int _type;
        private long _itemId;
        private EquipPart _equipPosType = EquipPart.Length;
        private MID _msgID = MID.JewelInLayReq;
        private IExtension extensionObject;

        /// <summary>
        /// A long at tag 5: item id 300 encodes as tag byte 0x28 then varint bytes 0xAC 0x02; 0 is
        /// omitted.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
        public long itemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }

        /// <summary>
        /// gridId 0 is the default and is not sent, so a receiver cannot tell slot 0 from an unset
        /// slot.
        /// </summary>
        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="gridId", DataFormat=DataFormat.TwosComplement)]
        public int gridId
        {
            get
            {
                return this._gridId;
            }
            set
            {
                this._gridId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.JewelInLayReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        /// <summary>
        /// Carried as a raw int with default 0; the code gives it no range check or enum mapping.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response repeating the request's position, slot, type and item id under shifted tags, plus a
    /// modelId at tag 5.
    /// </summary>
    [ProtoContract(Name="JewelInLayResponse"), Serializable]
    public class JewelInLayResponse : IExtensible
    {
        private int _gridId;
        private int _type;
        private int _modelId;
        private long _itemId;
        private EquipPart _equipPosType = EquipPart.Length;
        private MID _msgID = MID.JewelInLayRes;
        private IExtension extensionObject;

        /// <summary>
        /// Tag 6 here versus tag 5 in the request, because modelId takes tag 5 in this message;
        /// each message is numbered on its own.
        /// </summary>
        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
        public long itemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="gridId", DataFormat=DataFormat.TwosComplement)]
        public int gridId
        {
            get
            {
                return this._gridId;
            }
            set
            {
                this._gridId = value;
            }
        }

        /// <summary>
        /// Default 0 is omitted on the wire, so a response with no model reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get
            {
                return this._modelId;
            }
            set
            {
                this._modelId = value;
            }
        }

        /// <summary>
        /// Same default-omission rule as the other EquipPart fields, here at tag 2 right after
        /// msgID.
        /// </summary>
        [DefaultValue(EquipPart.Length), ProtoMember(2, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.JewelInLayRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with only msgID; like IntensifyLuckyRequest it serializes to an empty body while
    /// msgID is at its initial value.
    /// </summary>
    [ProtoContract(Name="JewelListRequest"), Serializable]
    public class JewelListRequest : IExtensible
    {
        private MID _msgID = MID.JewelListReq;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.JewelListReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response listing jewel slots grouped by equipment position, one JewelPos per entry under
    /// repeated tag 2.
    /// </summary>
    [ProtoContract(Name="JewelListResponse"), Serializable]
    public class JewelListResponse : IExtensible
    {
        /// <summary>
        /// Eagerly created readonly list that deserialization appends into; the getter never yields
        /// null, and an empty list means no entries arrived.
        /// </summary>
        private readonly List<JewelPos> _jewelPos = new List<JewelPos>();
        private MID _msgID = MID.JewelListRes;
        private IExtension extensionObject;

        [ProtoMember(2, Name="jewelPos", DataFormat=DataFormat.Default)]
        public List<JewelPos> jewelPos
        {
            get
            {
                return this._jewelPos;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.JewelListRes)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested group: one equipment position together with the slots recorded for it.
    /// </summary>
    [ProtoContract(Name="JewelPos"), Serializable]
    public class JewelPos : IExtensible
    {
        private EquipPart _equipPosType = EquipPart.Length;
        /// <summary>
        /// Readonly so deserialization and callers both add to this instance. It always exists, so
        /// a JewelPos with zero items reads back with an empty list, not null.
        /// </summary>
        private readonly List<JewelPosItem> _jewelPosItem = new List<JewelPosItem>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        /// <summary>
        /// Repeated nested messages under tag 2, each written as its own length-delimited record;
        /// order on the wire follows list order.
        /// </summary>
        [ProtoMember(2, Name="jewelPosItem", DataFormat=DataFormat.Default)]
        public List<JewelPosItem> jewelPosItem
        {
            get
            {
                return this._jewelPosItem;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested slot record with no msgID, numbered from tag 1. All three fields default to zero and
    /// are omitted when zero, so an all-zero item serializes to an empty body.
    /// </summary>
    [ProtoContract(Name="JewelPosItem"), Serializable]
    public class JewelPosItem : IExtensible
    {
        private int _gridId;
        private int _modelId;
        private long _itemId;
        private IExtension extensionObject;

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="gridId", DataFormat=DataFormat.TwosComplement)]
        public int gridId
        {
            get
            {
                return this._gridId;
            }
            set
            {
                this._gridId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="modelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int modelId
        {
            get
            {
                return this._modelId;
            }
            set
            {
                this._modelId = value;
            }
        }

        /// <summary>
        /// A long item id, so values beyond the int range are carried intact, unlike gridId and
        /// modelId.
        /// </summary>
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
        public long itemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request addressing one slot on one position with a modelId, plus two separate lists of goods
    /// entries at tags 5 and 6.
    /// </summary>
    [ProtoContract(Name="JewelUpRequest"), Serializable]
    public class JewelUpRequest : IExtensible
    {
        private int _gridId;
        private int _modelId;
        private EquipPart _equipPosType = EquipPart.Length;
        private MID _msgID = MID.JewelUpReq;
        /// <summary>
        /// Two distinct readonly lists of the same element type. Entries go into one or the other
        /// by tag, so adding to the wrong list sends them under the wrong field.
        /// </summary>
        private readonly List<GoodsIdNum> _goodsIdNum = new List<GoodsIdNum>();
        private readonly List<GoodsIdNum> _goodsIdNumBuy = new List<GoodsIdNum>();
        private IExtension extensionObject;

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="gridId", DataFormat=DataFormat.TwosComplement)]
        public int gridId
        {
            get
            {
                return this._gridId;
            }
            set
            {
                this._gridId = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get
            {
                return this._modelId;
            }
            set
            {
                this._modelId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="equipPosType", DataFormat=DataFormat.TwosComplement), DefaultValue(EquipPart.Length)]
        public EquipPart equipPosType
        {
            get
            {
                return this._equipPosType;
            }
            set
            {
                this._equipPosType = value;
            }
        }

        /// <summary>
        /// Repeated tag 5; empty means no entries are sent, and the reader's list stays empty, not
        /// null.
        /// </summary>
        [ProtoMember(5, Name="goodsIdNum", DataFormat=DataFormat.Default)]
        public List<GoodsIdNum> goodsIdNum
        {
            get
            {
                return this._goodsIdNum;
            }
        }

        /// <summary>
        /// Repeated tag 6, kept apart from tag 5 on the wire. Both lists may be filled in the same
        /// request, and neither replaces the other on deserialization.
        /// </summary>
        [ProtoMember(6, Name="goodsIdNumBuy", DataFormat=DataFormat.Default)]
        public List<GoodsIdNum> goodsIdNumBuy
        {
            get
            {
                return this._goodsIdNumBuy;
            }
        }

        /// <summary>
        /// Tag 1 and default JewelUpReq, omitted on the wire while unchanged, as in every request
        /// here.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.JewelUpReq)]
        public MID msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
