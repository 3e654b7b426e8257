/*
 * Reports an error code and its text under MID.ResSysErrorMsg as a protobuf-net contract. Every
 * field is omitted while it holds its default. An instance left as constructed therefore
 * serializes to no bytes, and reading no bytes restores the same values.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSysErrorMsgMessage")]
    public class ResSysErrorMsgMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResSysErrorMsg;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResSysErrorMsg)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A code of 0 looks the same on the wire as a missing code, because zero is the declared
        /// default and is never written.
        /// </summary>
        private int _errorCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        /// <summary>
        /// Starts as an empty string to agree with DefaultValue(""). Empty text is not written, and
        /// a missing field reads back as empty rather than null.
        /// </summary>
        private string _errorContent = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"errorContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string errorContent
        {
            get { return _errorContent; }
            set { _errorContent = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
