/*
 * A nested protobuf-net message describing one skill entry with id, skillId, level and grid
 * integers at fields 1 to 4. It appears in both skill lists of FaBaoInfoResponse and as the single
 * payload of the unlock and upgrade responses. Every integer is omitted when zero, so an all-zero
 * entry is still written as a zero-length element inside a list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoSkillInfo")]
    public class FaBaoSkillInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 varint. It is distinct from skillId at field 2, and the two must not be swapped
        /// when filling an entry.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The same value the unlock and upgrade requests send as their skillId, carried here at
        /// field 2.
        /// </summary>
        private int _skillId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Field 4; the update request and response also carry a grid integer beside the skill id.
        /// </summary>
        private int _grid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int grid
        {
            get { return _grid; }
            set { _grid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
