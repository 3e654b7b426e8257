/*
 * Protobuf-net request under ReqUpdateIcon that sends one string, the guild icon, on tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpdateIconMessage")]
    public class ReqUpdateIconMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqUpdateIcon;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqUpdateIcon)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Strings are written as length-prefixed UTF-8. The initial empty string equals the
        /// default and is skipped, so clearing the icon to empty sends no tag 2 at all.
        /// </summary>
        private string _guildIcon = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string guildIcon
        {
            get { return _guildIcon; }
            set { _guildIcon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
