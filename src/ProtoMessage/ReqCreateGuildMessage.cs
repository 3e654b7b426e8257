/*
 * Request to create a guild with a name, an icon string and a declaration text, all optional
 * protobuf-net string fields 2 to 4 beside the message id in field 1. Unknown incoming fields
 * survive in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCreateGuildMessage")]
    public class ReqCreateGuildMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds MID.ReqGuildCreateGuild, which is also its DefaultValue, so protobuf-net omits it
        /// when writing.
        /// </summary>
        private MID _msgID = MID.ReqGuildCreateGuild;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqGuildCreateGuild)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Not checked for length or content here. An empty guildName is dropped from the payload
        /// just as if it were unset.
        /// </summary>
        private string _guildName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        private string _guildIcon = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string guildIcon
        {
            get { return _guildIcon; }
            set { _guildIcon = value; }
        }
        /// <summary>
        /// Key byte 0x22 (field 4, length-delimited) comes before the UTF-8 length and text of the
        /// declaration.
        /// </summary>
        private string _declaration = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string declaration
        {
            get { return _declaration; }
            set { _declaration = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
