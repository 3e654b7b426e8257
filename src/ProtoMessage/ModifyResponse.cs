/*
 * Models the protobuf-net reply tagged MID.ModifyRes, pairing a long playerId in field 2 with a
 * Vector3 position in field 3, which is declared like the other nested message members, with a
 * null default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyResponse")]
    public class ModifyResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ModifyRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ModifyRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A playerId of 0 equals the default and is not written, so the reader sees 0 both for an
        /// explicit zero and for a missing field.
        /// </summary>
        private long _playerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// Starts null, and DefaultValue(null) marks null as absent, so a reply lacking field 3
        /// leaves position null for the reader to check.
        /// </summary>
        private Vector3 _position;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
