/*
 * Returns a list of TaskRecord entries on tag 2 plus an int xsToken on tag 3, under message id
 * ResOfferRewardList. protobuf-net writes the int only when it differs from its DefaultValue, and
 * writes the list only when it has items.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOfferRewardListMessage")]
    public class ResOfferRewardListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResOfferRewardList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResOfferRewardList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and get-only, so protobuf-net appends decoded records here rather than
        /// assigning a new list.
        /// </summary>
        private readonly List<TaskRecord> _taskList = new List<TaskRecord>();
        [global::ProtoBuf.ProtoMember(2, Name=@"taskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TaskRecord> taskList
        {
            get { return _taskList; }
        }
        /// <summary>
        /// Varint-encoded: 0 matches the DefaultValue and is omitted, while a negative value costs
        /// ten bytes on the wire.
        /// </summary>
        private int _xsToken;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xsToken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int xsToken
        {
            get { return _xsToken; }
            set { _xsToken = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
