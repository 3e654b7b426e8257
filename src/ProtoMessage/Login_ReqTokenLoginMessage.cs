/*
 * Protobuf-net contract for Login_ReqTokenLoginMessage, with eleven strings and the ints loginType
 * and sonChannelId at tags 2 through 14 after msgID. Each string starts as the empty string with
 * DefaultValue(""), so unset strings are never null on either side and are left off the wire. Each
 * int is skipped when it is 0. Tag numbers, not property order or names, fix the binary layout:
 * reordering properties is harmless, but renumbering breaks peers that still use the old tags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_ReqTokenLoginMessage")]
    public class Login_ReqTokenLoginMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// msgID starts at MID.Login_ReqTokenLogin, and a receiver that sees no tag 1 keeps this
        /// same value, so the ID survives even when it is not written.
        /// </summary>
        private MID _msgID = MID.Login_ReqTokenLogin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.Login_ReqTokenLogin)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Strings use DataFormat.Default, which is length-delimited UTF-8: username "abc" at tag 2
        /// becomes key 0x12, length 0x03, then the three bytes.
        /// </summary>
        private string _username = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _version = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _imei = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string imei
        {
            get { return _imei; }
            set { _imei = value; }
        }
        private string _os = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"os", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string os
        {
            get { return _os; }
            set { _os = value; }
        }
        private string _screen = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        private string _channel = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// Plain varint at tag 8: values 0 to 127 fit in one byte after key 0x40, and 0 itself is
        /// not written.
        /// </summary>
        private int _loginType;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        private string _deviceInfo = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
        /// <summary>
        /// Tags 10 and above still fit a one-byte key; for example, tag 10 as a string has the key
        /// (10 &lt;&lt; 3) | 2 = 0x52.
        /// </summary>
        private string _osVersion = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"osVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string osVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }
        private string _token = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private string _password = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        private string _info = "";
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// Tag 14 is the highest here. A new field needs an unused tag, and tags 16 and up take a
        /// two-byte key.
        /// </summary>
        private int _sonChannelId;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"sonChannelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sonChannelId
        {
            get { return _sonChannelId; }
            set { _sonChannelId = value; }
        }
        /// <summary>
        /// Receives any tag other than 1 to 14 during deserialization, so fields added by a newer
        /// peer are kept and written back out rather than dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
