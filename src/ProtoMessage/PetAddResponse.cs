/*
 * Builds the body of a response that carries one nested PetInfo through protobuf-net, with msgID
 * defaulting to this response kind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAddResponse")]
    public class PetAddResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetAddRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetAddRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Null unless the sender filled it. A null petInfo is not serialized and arrives as null,
        /// so handlers must check it before reading any pet data.
        /// </summary>
        private PetInfo _petInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetInfo petInfo
        {
            get { return _petInfo; }
            set { _petInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
