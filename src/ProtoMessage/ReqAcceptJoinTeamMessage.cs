/*
 * A request message with msgID preset to MID.ReqAcceptJoinTeam, a player id, a team id and an int
 * reqType, all as optional varint fields 1 to 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAcceptJoinTeamMessage")]
    public class ReqAcceptJoinTeamMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue must agree. The serializer omits a msgID equal to
        /// MID.ReqAcceptJoinTeam, and the reader then relies on its own initializer to restore it.
        /// </summary>
        private MID _msgID = MID.ReqAcceptJoinTeam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqAcceptJoinTeam)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// playerid and teamId default to 0 and are then omitted, so 0 cannot be sent as a distinct
        /// id.
        /// </summary>
        private long _playerid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        private long _teamId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        /// <summary>
        /// reqType is a bare int with no enum attached here. Any value, negatives included, is
        /// carried as is, and a negative value costs ten bytes.
        /// </summary>
        private int _reqType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
