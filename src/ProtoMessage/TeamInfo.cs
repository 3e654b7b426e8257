/*
 * Describes a team for protobuf-net: a member list, captain and team ids, a target, a level range,
 * team level and power, an auto-agree flag and a candidate list. Both lists are readonly fields
 * created at construction and exposed only through getters, so protobuf-net fills them by adding
 * items rather than replacing them. Scalar members default to zero or false and are skipped on the
 * wire at those values.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInfo")]
    public class TeamInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because the list is never replaced, deserializing into an instance that already holds
        /// entries appends the decoded items after the existing ones.
        /// </summary>
        private readonly List<RelationObject> _relationObjects = new List<RelationObject>();
        /// <summary>
        /// A repeated field with no DefaultValue: an empty list writes nothing, and each element is
        /// encoded as its own length-prefixed RelationObject entry under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"relationObjects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RelationObject> relationObjects
        {
            get { return _relationObjects; }
        }
        /// <summary>
        /// captainId and teamId are varint-encoded longs; an id of zero is the default and is
        /// omitted, so zero reads back the same as never set.
        /// </summary>
        private long _captainId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"captainId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long captainId
        {
            get { return _captainId; }
            set { _captainId = value; }
        }
        private long _teamId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        private int _target;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _minLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int minLevel
        {
            get { return _minLevel; }
            set { _minLevel = value; }
        }
        private int _maxLevel;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
        private int _teamLevel;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"teamLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamLevel
        {
            get { return _teamLevel; }
            set { _teamLevel = value; }
        }
        private int _teamPower;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"teamPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamPower
        {
            get { return _teamPower; }
            set { _teamPower = value; }
        }
        private bool _isAutoAgree;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isAutoAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAutoAgree
        {
            get { return _isAutoAgree; }
            set { _isAutoAgree = value; }
        }
        /// <summary>
        /// Tag 10 reads back by appending, the same way relationObjects does. The two lists hold
        /// the same element type and are told apart only by tag, so swapping their tags would swap
        /// their contents for existing readers.
        /// </summary>
        private readonly List<RelationObject> _candidateObjects = new List<RelationObject>();
        [global::ProtoBuf.ProtoMember(10, Name=@"candidateObjects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RelationObject> candidateObjects
        {
            get { return _candidateObjects; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
