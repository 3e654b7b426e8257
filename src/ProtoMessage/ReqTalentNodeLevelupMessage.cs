/*
 * Preset to MID.ReqTalentNodeLevelup, it has two int fields, group_type on tag 2 and position on
 * tag 3, and each is sent only when non-zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTalentNodeLevelupMessage")]
    public class ReqTalentNodeLevelupMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqTalentNodeLevelup;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqTalentNodeLevelup)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The Name setting keeps group_type, underscore included, as the schema name. Binary
        /// matching still goes by tag number, not by name.
        /// </summary>
        private int _group_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"group_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int group_type
        {
            get { return _group_type; }
            set { _group_type = value; }
        }
        /// <summary>
        /// A position of 0 encodes the same as an unset one. For example, group_type 1 with
        /// position 0 writes only 0x10 0x01.
        /// </summary>
        private int _position;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
