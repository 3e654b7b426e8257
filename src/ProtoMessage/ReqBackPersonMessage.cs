/*
 * A request message with msgID preset to MID.ReqBackPerson, a 64-bit userID and an int serverID,
 * each as an optional varint field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBackPersonMessage")]
    public class ReqBackPersonMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqBackPerson;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqBackPerson)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// userID is a long, so an id above int.MaxValue, such as 5000000000, survives the round
        /// trip. serverID is an int and could not hold it.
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
        /// A serverID of 0 equals the default and is not sent, so the receiver cannot tell 0 from
        /// an unset serverID.
        /// </summary>
        private int _serverID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
