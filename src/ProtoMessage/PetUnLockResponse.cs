/*
 * Reports an unlock to the client: besides the id MID.PetUnLockRes, it carries one count, gridNum,
 * encoded as a protobuf-net varint field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetUnLockResponse")]
    public class PetUnLockResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetUnLockRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetUnLockRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _gridNum;
        /// <summary>
        /// TwosComplement means a plain varint. A gridNum of 5 costs one key byte and one value
        /// byte, 0 is skipped as the default, and any negative number takes ten value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gridNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gridNum
        {
            get { return _gridNum; }
            set { _gridNum = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net or a caller asks for it with createIfMissing true. It then
        /// holds fields whose tags this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
