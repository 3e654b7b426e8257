/*
 * Protobuf-net contract for Login_ReqGameListMessage carrying msgID, userID and channel at tags 1
 * to 3. Each field's initializer matches its DefaultValue, so fields left at defaults are not
 * written and a reader rebuilds them from the same initializers. Changing one of the pair without
 * the other makes absent fields decode differently.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_ReqGameListMessage")]
    public class Login_ReqGameListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.Login_ReqGameList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.Login_ReqGameList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Example: userID 300 is written as key byte 0x10 followed by the varint bytes 0xAC 0x02.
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
        /// Starts empty, so an unset channel is never null, and because it matches DefaultValue("")
        /// it is skipped on the wire.
        /// </summary>
        private string _channel = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
