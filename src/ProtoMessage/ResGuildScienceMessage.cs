/*
 * Declares a protobuf-net contract with a message id, a bool status and a list of GuildScience
 * records. A false status and an empty list produce no output for their tags.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildScienceMessage")]
    public class ResGuildScienceMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildScience;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResGuildScience)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Encoded as a varint 0 or 1 under tag 2. True becomes 0x10 0x01, and false is skipped
        /// because it matches the DefaultValue.
        /// </summary>
        private bool _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Readonly, so the list is never null. Decoded entries are added to it under tag 3.
        /// </summary>
        private readonly List<GuildScience> _guildScienceList = new List<GuildScience>();
        [global::ProtoBuf.ProtoMember(3, Name=@"guildScienceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildScience> guildScienceList
        {
            get { return _guildScienceList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
