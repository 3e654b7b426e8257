/*
 * Preset to MID.ReqSkipHaungListTask, it carries one int, taskModelID, on tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSkipHaungListTaskMessage")]
    public class ReqSkipHaungListTaskMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqSkipHaungListTask;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqSkipHaungListTask)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Omitted when 0, so a taskModelID of 0 reaches a reader as the default, not as a sent
        /// value. Values of 128 and up take two or more varint bytes; for example, 300 encodes as
        /// 0x10 0xAC 0x02.
        /// </summary>
        private int _taskModelID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskModelID
        {
            get { return _taskModelID; }
            set { _taskModelID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
