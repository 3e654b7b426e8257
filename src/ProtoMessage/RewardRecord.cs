/*
 * Pairs a modelid with a num as a protobuf-net contract. Unlike the top-level messages here, it
 * carries no msgID field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardRecord")]
    public class RewardRecord : global::ProtoBuf.IExtensible
    {
        private int _modelid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelid
        {
            get { return _modelid; }
            set { _modelid = value; }
        }
        /// <summary>
        /// A num of 0 is skipped on write. For example, a record with modelid 12 and num 0 encodes
        /// as just 0x08 0x0C.
        /// </summary>
        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
