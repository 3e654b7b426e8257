/*
 * Protobuf-net contract for MapInstanceChangePersonStateRequest carrying msgID, an int state at
 * tag 2 and a 64-bit id at tag 3. Its msgID field and DefaultValue both use
 * MID.MapInstanceChangeMonsterStateReq, so that is the ID a reader sees when tag 1 is absent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceChangePersonStateRequest")]
    public class MapInstanceChangePersonStateRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceChangeMonsterStateReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceChangeMonsterStateReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// state is written at tag 2 only when it is nonzero; for example, state 5 encodes as the
        /// bytes 0x10 0x05.
        /// </summary>
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// id uses tag 3 as a plain varint, written as 0x18 followed by the value, and an id of 0
        /// is omitted.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
