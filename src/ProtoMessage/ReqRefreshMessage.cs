/*
 * Preset to MID.ReqRefresh, it has two int fields, taskType on tag 2 and costType on tag 3, and
 * each is sent only when non-zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRefreshMessage")]
    public class ReqRefreshMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqRefresh;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqRefresh)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Because zero values are dropped, taskType 0 with costType 2 encodes just the costType
        /// field: key byte 0x18 (3 &lt;&lt; 3), then 0x02.
        /// </summary>
        private int _taskType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        /// <summary>
        /// Setting costType back to 0 removes it from the next encoding instead of sending an
        /// explicit zero.
        /// </summary>
        private int _costType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int costType
        {
            get { return _costType; }
            set { _costType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
