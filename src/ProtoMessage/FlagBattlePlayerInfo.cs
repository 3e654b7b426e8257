/*
 * Per-player record holding a playerName and three counters (killIntegral, protectFlagIntegral,
 * robFlagIntegral), with no msgID of its own. It travels nested inside other messages, such as the
 * statistics field of FlagBattleSingleResponse and the statistics list of FlagTeamInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattlePlayerInfo")]
    public class FlagBattlePlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// playerName starts as an empty string, and an empty name is not written. A reader that
        /// gets no field 1 keeps the empty string. A name "abc" encodes as key 0x0A, length 0x03,
        /// then its three bytes.
        /// </summary>
        private string _playerName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        /// <summary>
        /// Each counter that is 0 is left out. A value of 250 needs two varint bytes (0xFA 0x01),
        /// and a negative value would take ten.
        /// </summary>
        private int _killIntegral;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int killIntegral
        {
            get { return _killIntegral; }
            set { _killIntegral = value; }
        }
        private int _protectFlagIntegral;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"protectFlagIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int protectFlagIntegral
        {
            get { return _protectFlagIntegral; }
            set { _protectFlagIntegral = value; }
        }
        private int _robFlagIntegral;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"robFlagIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robFlagIntegral
        {
            get { return _robFlagIntegral; }
            set { _robFlagIntegral = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
