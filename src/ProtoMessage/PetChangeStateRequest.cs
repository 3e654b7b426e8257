/*
 * Builds the body of a request that carries a petId, a Pet_State value and a nested Vector3
 * position. protobuf-net serializes it with msgID preset to this request kind. petId and state are
 * varints, and position is length-delimited, so only the fields that differ from their defaults
 * add bytes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetChangeStateRequest")]
    public class PetChangeStateRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetChangeStateReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetChangeStateReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A petId of 0 is not written, so the receiver sees 0 whether the sender set it or left it
        /// out.
        /// </summary>
        private long _petId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        /// <summary>
        /// Sent as a varint of the enum's underlying value in field 3. The enum's zero member is
        /// treated as unset and is not transmitted.
        /// </summary>
        private Pet_State _state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Pet_State))]
        public Pet_State state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Written as a nested message in field 4: tag byte 34, then its length, then its body.
        /// While it is null nothing is written, and a reader gets null back.
        /// </summary>
        private Vector3 _position;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
