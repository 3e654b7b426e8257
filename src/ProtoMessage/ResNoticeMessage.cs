/*
 * Carries a repeated list of Notice entries on tag 2, with message id ResNotice on tag 1, for
 * protobuf-net. Only the list holds data, and it is written in the order the items were added.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResNoticeMessage")]
    public class ResNoticeMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResNotice;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResNotice)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Never null: deserialization appends into this same instance, so an empty or missing tag
        /// 2 leaves it empty.
        /// </summary>
        private readonly List<Notice> _notices = new List<Notice>();
        [global::ProtoBuf.ProtoMember(2, Name=@"notices", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Notice> notices
        {
            get { return _notices; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
