/*
 * Wraps one optional TeamInfo on tag 2 behind message id ResMyTeamInfo, serialized by protobuf-net
 * from the attributes. Fields with tags this contract lacks go to the extension object and survive
 * a re-serialize.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMyTeamInfoMessage")]
    public class ResMyTeamInfoMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResMyTeamInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResMyTeamInfo)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null by default, and a null value is not written, so a reader must treat null as the
        /// field being absent.
        /// </summary>
        private TeamInfo _teamInfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TeamInfo teamInfo
        {
            get { return _teamInfo; }
            set { _teamInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
