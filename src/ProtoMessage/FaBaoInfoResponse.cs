/*
 * Defines the full FaBao info-response body as a protobuf-net contract. It carries two optional
 * nested messages: levelExp and ability. It also has scalar starId, transformId and isHide, plus
 * four repeated lists of skills, soul beads and transforms. Nested members default to null and
 * lists to empty, so a receiver must null-check levelExp and ability. The lists can be iterated
 * directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoInfoResponse")]
    public class FaBaoInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FaBaoInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Sent as length-delimited field 2 only when non-null; an absent field leaves this null
        /// after reading.
        /// </summary>
        private FaBaoLevelExp _levelExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoLevelExp levelExp
        {
            get { return _levelExp; }
            set { _levelExp = value; }
        }
        /// <summary>
        /// Varint field 3; a starId of 0 is not transmitted and reads back as 0.
        /// </summary>
        private int _starId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
        /// <summary>
        /// Varint field 4, omitted when 0 like the other integers.
        /// </summary>
        private int _transformId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"transformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int transformId
        {
            get { return _transformId; }
            set { _transformId = value; }
        }
        /// <summary>
        /// Bool at field 5, written as 1 only when true; false is omitted.
        /// </summary>
        private bool _isHide;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isHide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isHide
        {
            get { return _isHide; }
            set { _isHide = value; }
        }
        /// <summary>
        /// Same FaBaoAbilityAttribute shape as the attribute response, here at field 6. It is null
        /// when the sender leaves it unset.
        /// </summary>
        private FaBaoAbilityAttribute _ability;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoAbilityAttribute ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
        /// <summary>
        /// Field 7 holds FaBaoSkillInfo entries, each length-delimited and appended in wire order.
        /// The receiver gets an empty list, never null, when none are sent.
        /// </summary>
        private readonly List<FaBaoSkillInfo> _faBaoSkillInfosOpen = new List<FaBaoSkillInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"faBaoSkillInfosOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FaBaoSkillInfo> faBaoSkillInfosOpen
        {
            get { return _faBaoSkillInfosOpen; }
        }
        /// <summary>
        /// A second FaBaoSkillInfo list at field 8, kept apart from field 7 only by its field
        /// number, since both use the same element type.
        /// </summary>
        private readonly List<FaBaoSkillInfo> _faBaoSkillInfosGrid = new List<FaBaoSkillInfo>();
        [global::ProtoBuf.ProtoMember(8, Name=@"faBaoSkillInfosGrid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FaBaoSkillInfo> faBaoSkillInfosGrid
        {
            get { return _faBaoSkillInfosGrid; }
        }
        /// <summary>
        /// Repeated field 9 of FaBaoSoulBead entries, each an itemModelId and num pair; get-only,
        /// so callers add to it rather than replace it.
        /// </summary>
        private readonly List<FaBaoSoulBead> _faBaoSoulBead = new List<FaBaoSoulBead>();
        [global::ProtoBuf.ProtoMember(9, Name=@"faBaoSoulBead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FaBaoSoulBead> faBaoSoulBead
        {
            get { return _faBaoSoulBead; }
        }
        /// <summary>
        /// Repeated field 10 of FaBaoTransform entries; an empty list writes no bytes for this
        /// field.
        /// </summary>
        private readonly List<FaBaoTransform> _faBaoTransform = new List<FaBaoTransform>();
        [global::ProtoBuf.ProtoMember(10, Name=@"faBaoTransform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FaBaoTransform> faBaoTransform
        {
            get { return _faBaoTransform; }
        }
        /// <summary>
        /// Lazily allocated holder for fields outside 1 to 10, kept across a read and write round
        /// trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
