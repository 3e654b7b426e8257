/*
 * A request message carrying msgID, preset to MID.ReqAccpetActivityTask, and a taskType int as
 * optional varints. Both are skipped on the wire while they hold their defaults.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAccpetActivityTaskMessage")]
    public class ReqAccpetActivityTaskMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqAccpetActivityTask;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqAccpetActivityTask)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// If taskType is left at 0, only extension data, if there is any, is serialized, because
        /// msgID also sits at its default.
        /// </summary>
        private int _taskType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
