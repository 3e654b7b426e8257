/*
 * Team record: a teamSide plus a repeated list of FlagBattlePlayerInfo, with each player written
 * as its own length-prefixed field-2 record.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagTeamInfo")]
    public class FlagTeamInfo : global::ProtoBuf.IExtensible
    {
        private int _teamSide;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int teamSide
        {
            get { return _teamSide; }
            set { _teamSide = value; }
        }
        /// <summary>
        /// There is no setter, so the list is filled in place and is never null. An empty list
        /// writes nothing and reads back empty.
        /// </summary>
        private readonly List<FlagBattlePlayerInfo> _statistics = new List<FlagBattlePlayerInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"statistics", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FlagBattlePlayerInfo> statistics
        {
            get { return _statistics; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
