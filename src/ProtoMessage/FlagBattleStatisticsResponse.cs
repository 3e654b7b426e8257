/*
 * Reply with msgID and a repeated list of FlagTeamInfo in field 2. Each entry holds its own list
 * of FlagBattlePlayerInfo, so the data forms two levels: teams, then players.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattleStatisticsResponse")]
    public class FlagBattleStatisticsResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FlagBattleStatisticsRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleStatisticsRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The property has only a getter, so protobuf-net adds each decoded team to this list, and
        /// reading into a reused instance appends. Callers add entries to the list; they cannot
        /// assign a new one.
        /// </summary>
        private readonly List<FlagTeamInfo> _flagTeamInfo = new List<FlagTeamInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"flagTeamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FlagTeamInfo> flagTeamInfo
        {
            get { return _flagTeamInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
