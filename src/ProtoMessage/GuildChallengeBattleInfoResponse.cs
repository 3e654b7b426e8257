/*
 * Response returning challenge battle results. It holds a repeated list of ChallengeBattleInfo
 * entries, the champion, runner-up and second runner-up names, and a repeated list of
 * ChallengeBattleTimeInfo entries. The lists are getter-only properties over lists created with
 * the object, so protobuf-net fills them by adding items, and senders populate them the same way.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildChallengeBattleInfoResponse")]
    public class GuildChallengeBattleInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GuildChallengeBattleInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.GuildChallengeBattleInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each element goes out as its own length-prefixed record under tag 2, in list order. An
        /// empty list writes nothing. Deserializing into an existing instance appends to the
        /// entries it already holds.
        /// </summary>
        private readonly List<ChallengeBattleInfo> _ChallengeBattleInfo = new List<ChallengeBattleInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"ChallengeBattleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChallengeBattleInfo> ChallengeBattleInfo
        {
            get { return _ChallengeBattleInfo; }
        }
        /// <summary>
        /// The three name fields default to an empty string. A placing without a name is omitted
        /// and reads back as empty rather than null.
        /// </summary>
        private string _championName = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"championName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string championName
        {
            get { return _championName; }
            set { _championName = value; }
        }
        private string _runnerUpName = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"runnerUpName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string runnerUpName
        {
            get { return _runnerUpName; }
            set { _runnerUpName = value; }
        }
        private string _secondRunnerUpName = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"secondRunnerUpName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string secondRunnerUpName
        {
            get { return _secondRunnerUpName; }
            set { _secondRunnerUpName = value; }
        }
        /// <summary>
        /// Handled like tag 2 but written under tag 6, with list order kept on the wire.
        /// </summary>
        private readonly List<ChallengeBattleTimeInfo> _challengeBattleTimeInfo = new List<ChallengeBattleTimeInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"challengeBattleTimeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChallengeBattleTimeInfo> challengeBattleTimeInfo
        {
            get { return _challengeBattleTimeInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
