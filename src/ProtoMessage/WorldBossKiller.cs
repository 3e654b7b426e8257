/*
 * Defines a nested protobuf-net message holding a player name and an integer line, used as the
 * element type of WorldBossState.killerInfo.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossKiller")]
    public class WorldBossKiller : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialized empty so the property is non-null when field 1 is absent; a value equal to
        /// DefaultValue is not written.
        /// </summary>
        private string _killPlayerName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string killPlayerName
        {
            get { return _killPlayerName; }
            set { _killPlayerName = value; }
        }
        private int _line;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
