/*
 * Delivers a list of TeamInfo entries under MID.ResTeamInfo as a protobuf-net contract, with no
 * other payload.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTeamInfoMessage")]
    public class ResTeamInfoMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResTeamInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResTeamInfo)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Getter-only, so the list instance lives as long as the message. Decoding adds entries to
        /// it, so if the same instance is read into twice, the caller must clear it in between.
        /// </summary>
        private readonly List<TeamInfo> _teamInfo = new List<TeamInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamInfo> teamInfo
        {
            get { return _teamInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
