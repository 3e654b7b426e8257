/*
 * Records six integer states and counters for one task keyed by modelID, exchanged as a
 * protobuf-net message. Each int uses TwosComplement, a plain varint, so small non-negative values
 * stay short while a negative value takes ten bytes. Every member defaults to zero, and zero
 * values are not written, so a reader cannot tell an explicit zero from an absent field.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskRecord")]
    public class TaskRecord : global::ProtoBuf.IExtensible
    {
        private int _modelID;
        /// <summary>
        /// Tag numbers 1 to 6 are the wire identity of these members; renumbering or reusing one
        /// breaks decoding of data written with the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _curValue;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curValue
        {
            get { return _curValue; }
            set { _curValue = value; }
        }
        private int _refreshCount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refreshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int refreshCount
        {
            get { return _refreshCount; }
            set { _refreshCount = value; }
        }
        private int _rewardTimes;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardTimes
        {
            get { return _rewardTimes; }
            set { _rewardTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the extensionObject field to protobuf-net by reference, so fields with unknown
        /// tags can be stored and written back when the message is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
