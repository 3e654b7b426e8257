using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTeamInfoMessage")]
    public class ResTeamInfoMessage : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.ResTeamInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResTeamInfo)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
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
