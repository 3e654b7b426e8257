/*
 * Request carrying one content string with its MID, mapped to protobuf-net fields 1 and 2. Unknown
 * fields survive in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuildUpdateNoticeMessage")]
    public class ReqGuildUpdateNoticeMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue MID.ReqGuildUpdateNotice, so it is skipped on write and
        /// restored from this initializer.
        /// </summary>
        private MID _msgID = MID.ReqGuildUpdateNotice;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqGuildUpdateNotice)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Length-delimited UTF-8 under key 0x12, with no length check here. Empty content is not
        /// written, so clearing it sends no field.
        /// </summary>
        private string _content = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
