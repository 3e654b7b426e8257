/*
 * Builds the body of a response that gives an int modelId and an int alreadyExp through
 * protobuf-net, with msgID preset to this response kind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetArtifactResponse")]
    public class PetArtifactResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetArtifactRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetArtifactRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// modelId and alreadyExp are independent varints in fields 2 and 3, each left off when it
        /// is 0. A response with both at 0 and the default msgID serializes to zero bytes.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private int _alreadyExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"alreadyExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int alreadyExp
        {
            get { return _alreadyExp; }
            set { _alreadyExp = value; }
        }
        /// <summary>
        /// Keeps unknown fields from the wire, so they are written back out if this object is
        /// re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
