/*
 * Defines a protobuf-net contract carrying a message id, an int state and a long playerid. The
 * serializer reads and writes each property by its tag and skips any whose value equals its
 * DefaultValue. Unknown tags are kept in the extension object, so they survive a read-then-write
 * round trip.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDeletePlayerMessage")]
    public class ResDeletePlayerMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer must match the DefaultValue below. A msgID equal to it is never written,
        /// so a reader gets the value back only from this initializer.
        /// </summary>
        private MID _msgID = MID.ResDeletePlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResDeletePlayer)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private long _playerid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
