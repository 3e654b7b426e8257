/*
 * Associates a long id with a list of SkillInfo entries as a protobuf-net contract with no msgID
 * field.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RobotInfo")]
    public class RobotInfo : global::ProtoBuf.IExtensible
    {
        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Each SkillInfo is a separate length-delimited field 2 entry, appended on read. An empty
        /// list writes nothing.
        /// </summary>
        private readonly List<SkillInfo> _skill = new List<SkillInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillInfo> skill
        {
            get { return _skill; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
