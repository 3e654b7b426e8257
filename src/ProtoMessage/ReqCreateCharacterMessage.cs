/*
 * Request to create a character for a userID, carrying name, job and sex plus client details
 * (channel, sonChannelId, os, screen, osVersion, deviceInfo) as protobuf-net fields 1 to 11. Every
 * member is optional and starts at 0 or an empty string. Any member still at its default is
 * skipped on write, so a message built with only name set carries just that field. Fields this
 * class does not define are kept in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCreateCharacterMessage")]
    public class ReqCreateCharacterMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to its DefaultValue, so it is not serialized, and the receiving side gets
        /// MID.ReqCreateCharacter from this initializer.
        /// </summary>
        private MID _msgID = MID.ReqCreateCharacter;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqCreateCharacter)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Varint encoded. A userID of 0 cannot be told apart on the wire from an unset one, since
        /// both leave field 2 out.
        /// </summary>
        private long _userID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        /// <summary>
        /// Length-delimited UTF-8 under key 0x1A, so a name of "abc" is written as 0x1A 0x03
        /// followed by three bytes.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// job and sex are plain ints with no range check here. Negative values are accepted, and
        /// each costs ten bytes as a two's-complement varint.
        /// </summary>
        private int _job;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private int _sex;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// The client-detail members below share one rule: an empty string or a 0 is skipped on
        /// write, so a receiver cannot tell empty from absent.
        /// </summary>
        private string _channel = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private int _sonChannelId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sonChannelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sonChannelId
        {
            get { return _sonChannelId; }
            set { _sonChannelId = value; }
        }
        private string _os = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"os", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string os
        {
            get { return _os; }
            set { _os = value; }
        }
        private string _screen = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        private string _osVersion = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"osVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string osVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }
        /// <summary>
        /// Field 11 is the highest tag here. Tags up to 15 keep a one-byte key, so the key for
        /// deviceInfo is 0x5A (11 shifted left 3, plus wire type 2).
        /// </summary>
        private string _deviceInfo = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
