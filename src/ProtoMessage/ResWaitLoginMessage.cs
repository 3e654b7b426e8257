/*
 * Reports an index and an endTime under MID.ResWaitLogin as a protobuf-net contract. Both are
 * varints and are skipped on write when zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWaitLoginMessage")]
    public class ResWaitLoginMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResWaitLogin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResWaitLogin)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// An int varint. Zero is the default and is not sent, so a reader cannot tell an index of
        /// 0 from a missing one.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Declared long, so values past the int range, such as 5000000000, still fit. That value
        /// takes five bytes as a varint after key 0x18.
        /// </summary>
        private long _endTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
