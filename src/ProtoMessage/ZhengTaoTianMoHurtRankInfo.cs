/*
 * Protobuf-net contract for one row of a ranking: playerName, demage, level, fight and playerId,
 * all optional fields omitted when they equal their defaults. It is the item type of the rank
 * lists in ZhengTaoTianMoInstanceFinishResponse and ZhengTaoTianMoRankResponse.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZhengTaoTianMoHurtRankInfo")]
    public class ZhengTaoTianMoHurtRankInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a length-prefixed UTF-8 string; the initializer and the DefaultValue are the
        /// same, so an unchanged name is not sent.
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
        /// An int varint, so 300 takes two bytes and a negative value ten; nothing here sorts rows,
        /// so their order in a list is whatever the sender wrote.
        /// </summary>
        private int _demage;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"demage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int demage
        {
            get { return _demage; }
            set { _demage = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _fight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// A long, unlike the other numbers, so ids beyond the int range fit.
        /// </summary>
        private long _playerId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
