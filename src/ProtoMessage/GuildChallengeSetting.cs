/*
 * Holds a level and a fight value, written as varints under tags 1 (32-bit) and 2 (64-bit). Either
 * one is omitted when zero, so level 0 with fight 0 serializes to an empty message.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChallengeSetting")]
    public class GuildChallengeSetting : global::ProtoBuf.IExtensible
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
        /// Kept as a long so it can go beyond the int range that level is limited to.
        /// </summary>
        private long _fight;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
