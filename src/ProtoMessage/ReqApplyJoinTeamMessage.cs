/*
 * A request message carrying msgID, preset to MID.ReqApplyJoinTeam, and a 64-bit teamId as
 * optional varint fields 1 and 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqApplyJoinTeamMessage")]
    public class ReqApplyJoinTeamMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqApplyJoinTeam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqApplyJoinTeam)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A teamId of 0 equals the default and is dropped, so a message with teamId 0 and one with
        /// no teamId decode identically.
        /// </summary>
        private long _teamId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
