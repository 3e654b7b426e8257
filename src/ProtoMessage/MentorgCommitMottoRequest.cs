/*
 * Submits a motto string with the message ID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgCommitMottoRequest")]
    public class MentorgCommitMottoRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Left unchanged, it adds nothing to the encoded body; any other ID set here is written as
        /// field 1.
        /// </summary>
        private MID _msgID = MID.MentorgCommitMottoReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgCommitMottoReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Matches DefaultValue(""), so an empty motto is not sent. When field 2 is absent, the
        /// receiver sees an empty string, never null.
        /// </summary>
        private string _motto = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"motto", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string motto
        {
            get { return _motto; }
            set { _motto = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
