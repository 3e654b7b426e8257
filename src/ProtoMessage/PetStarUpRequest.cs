/*
 * Request message carrying a long id at tag 2 and an int modelId at tag 3, behind the PetStarUpReq
 * ID. Unlike most pet messages here, the identifier is named id rather than petId. Only its tag
 * and long type matter on the wire.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetStarUpRequest")]
    public class PetStarUpRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetStarUpReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetStarUpReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The receiver decodes by tag 2 and the long type, so keep both if the property is
        /// renamed.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// This is an int, the same type as modelId and starUpModelId in PetInfo. A value of 0 is
        /// omitted on write.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
