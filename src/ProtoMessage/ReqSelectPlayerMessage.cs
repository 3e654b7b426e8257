/*
 * Preset to MID.ReqSelectPlayer, it carries two long ids (userid and playerid), an int loginType,
 * a bool cancelWait and five free-form strings: channel, os, screen, osVersion and deviceInfo.
 * Every field is optional and skipped while it holds its default, so a sender fills only what
 * applies and the receiver reads the rest as 0, false or empty. protobuf-net matches fields by
 * tag, so the wire order does not depend on declaration order.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSelectPlayerMessage")]
    public class ReqSelectPlayerMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqSelectPlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqSelectPlayer)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// userid and playerid are longs encoded as varints under tags 2 and 3. A value of 0 is not
        /// sent, so a reader cannot tell 0 apart from absent.
        /// </summary>
        private long _userid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        private long _playerid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        private int _loginType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        /// <summary>
        /// The bool is written as a varint 0 or 1. Since false is the default, only true adds
        /// bytes: 0x28 (5 &lt;&lt; 3) then 0x01.
        /// </summary>
        private bool _cancelWait;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cancelWait", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool cancelWait
        {
            get { return _cancelWait; }
            set { _cancelWait = value; }
        }
        /// <summary>
        /// The five strings from here to tag 10 follow one rule: each is length-prefixed UTF-8 and
        /// omitted while empty. This class checks none of them for format or length.
        /// </summary>
        private string _channel = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private string _os = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"os", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string os
        {
            get { return _os; }
            set { _os = value; }
        }
        private string _screen = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        private string _osVersion = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"osVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string osVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }
        /// <summary>
        /// deviceInfo takes tag 10, key byte 0x52 (10 &lt;&lt; 3 | 2). Any added field needs a tag
        /// number not already in use here.
        /// </summary>
        private string _deviceInfo = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
