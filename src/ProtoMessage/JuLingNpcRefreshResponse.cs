/*
 * Replies to the refresh request with an npc id, a map id, a position and a task id. All are
 * optional: protobuf-net omits zero integers and a null position, and decoding leaves any absent
 * field at its initial value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JuLingNpcRefreshResponse")]
    public class JuLingNpcRefreshResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.JuLingNpcRefreshRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.JuLingNpcRefreshRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A 64-bit varint. Zero is not sent, so receivers cannot tell a zero id from a missing
        /// one.
        /// </summary>
        private long _npcId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }
        private int _mapId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        /// <summary>
        /// Written as a length-delimited sub-message under key 0x22 only when not null. If the
        /// sender omits it, position stays null after decoding, so it must be checked before use.
        /// </summary>
        private Vector3 _position;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Uses key 0x28, so taskId = 12 encodes as 0x28 0x0C.
        /// </summary>
        private int _taskId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
