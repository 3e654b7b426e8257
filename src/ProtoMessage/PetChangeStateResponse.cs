/*
 * Defines a protobuf-net wire message holding a message ID and a repeated list of PetChangeState
 * entries. Tag 1 holds the ID and tag 2 holds the list. Any field the class does not map is parked
 * in an extension object, so it survives a read-and-write round trip.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetChangeStateResponse")]
    public class PetChangeStateResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at PetChangeStateRes, which is also its DefaultValue. protobuf-net therefore
        /// omits an unchanged ID on write, and on read the field initializer supplies it again.
        /// </summary>
        private MID _msgID = MID.PetChangeStateRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetChangeStateRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list has no setter, so callers fill the existing instance. Decoding appends each
        /// tag-2 record to it, and an empty list writes nothing to the wire.
        /// </summary>
        private readonly List<PetChangeState> _changeState = new List<PetChangeState>();
        [global::ProtoBuf.ProtoMember(2, Name=@"changeState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetChangeState> changeState
        {
            get { return _changeState; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
