/*
 * Holds one ranking row: a playerName, a ranking and a time, serialized by protobuf-net under tags
 * 1 to 3. RunningRankingResponse carries a list of these rows.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RunningRankDetail")]
    public class RunningRankDetail : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as an empty string, so a reader never sees null when the field is absent. A value
        /// equal to the empty DefaultValue is left off the wire.
        /// </summary>
        private string _playerName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private int _ranking;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        /// <summary>
        /// Zero is the default and is not written. TwosComplement stores the long as a plain
        /// varint, so a negative time takes ten bytes.
        /// </summary>
        private long _time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
