/*
 * Builds a request of a fixed message ID and an int loginType under tags 1 and 2. With loginType 0
 * and the ID untouched, nothing is written at all.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginLoadFinshRequest")]
    public class LoginLoadFinshRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue name the same MID, so tag 1 is sent only if msgID is
        /// changed, and a reader without it keeps this value.
        /// </summary>
        private MID _msgID = MID.LoginLoadFinshReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LoginLoadFinshReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _loginType;
        /// <summary>
        /// LoginType 0 equals the default and is omitted, so it reads back as 0 whether or not it
        /// was set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
