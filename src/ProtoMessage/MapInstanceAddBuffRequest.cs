/*
 * Protobuf-net contract for MapInstanceAddBuffRequest with msgID at tag 1 and an int buffId at tag
 * 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceAddBuffRequest")]
    public class MapInstanceAddBuffRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceAddBuffReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceAddBuffReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A buffId of 0 matches DefaultValue and is not serialized, so a receiver sees 0 whether
        /// or not it was set. A negative id costs ten bytes under TwosComplement.
        /// </summary>
        private int _buffId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buffId
        {
            get { return _buffId; }
            set { _buffId = value; }
        }
        /// <summary>
        /// Holder for unrecognized tags, built only when asked.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
