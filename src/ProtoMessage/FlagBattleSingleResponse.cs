/*
 * Reply carrying msgID and one FlagBattlePlayerInfo as nested field 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattleSingleResponse")]
    public class FlagBattleSingleResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FlagBattleSingleRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleSingleRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// statistics is null by default and is written only when set. It goes out as a
        /// length-prefixed nested message with key byte 0x12. A reader leaves it null when field 2
        /// is absent, so users must check for null.
        /// </summary>
        private FlagBattlePlayerInfo _statistics;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"statistics", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FlagBattlePlayerInfo statistics
        {
            get { return _statistics; }
            set { _statistics = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
