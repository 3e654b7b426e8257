/*
 * Request carrying two integers, type and operation_type, with its MID, serialized by protobuf-net
 * as fields 1 to 3 with unknown fields kept for round trips.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuildPracticeUpMessage")]
    public class ReqGuildPracticeUpMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equals its DefaultValue, so it is not written on the wire.
        /// </summary>
        private MID _msgID = MID.ReqGuildPracticeUp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqGuildPracticeUp)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Key 0x10. 0 is the default and is omitted, so a type of 0 and an unset type read back
        /// the same.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Key 0x18. An operation_type of 2 is written as 0x18 0x02, and nothing here limits which
        /// values are allowed.
        /// </summary>
        private int _operation_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int operation_type
        {
            get { return _operation_type; }
            set { _operation_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
