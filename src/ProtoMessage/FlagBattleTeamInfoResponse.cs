/*
 * Reply with msgID and two counts, aFlagCount in field 2 and bFlagCount in field 3, each sent as a
 * varint.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattleTeamInfoResponse")]
    public class FlagBattleTeamInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FlagBattleTeamInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleTeamInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Zero counts are omitted. A reply where both counts are 0 and msgID is default therefore
        /// serializes to no bytes. A bFlagCount of 3 writes 0x18 0x03.
        /// </summary>
        private int _aFlagCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"aFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int aFlagCount
        {
            get { return _aFlagCount; }
            set { _aFlagCount = value; }
        }
        private int _bFlagCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bFlagCount
        {
            get { return _bFlagCount; }
            set { _bFlagCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
