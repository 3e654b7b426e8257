/*
 * Carries a notice about a master and an apprentice, each a nested Mentor message, plus two flags
 * and an evaluate integer. Either Mentor may be null: a null reference writes nothing, and an
 * absent field leaves the property null after decoding, so readers must check both before use.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgApprenticeNoticeRespons")]
    public class MentorgApprenticeNoticeRespons : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgApprenticeNoticeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgApprenticeNoticeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Written as field 2: a length prefix followed by the Mentor's own encoded fields. A
        /// Mentor whose fields are all default still produces the tag and a zero length.
        /// </summary>
        private Mentor _master;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Mentor master
        {
            get { return _master; }
            set { _master = value; }
        }
        private Mentor _apprentice;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"apprentice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Mentor apprentice
        {
            get { return _apprentice; }
            set { _apprentice = value; }
        }
        /// <summary>
        /// isMentor and isShowEndTime default to false and are sent only when true.
        /// </summary>
        private bool _isMentor;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isMentor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isMentor
        {
            get { return _isMentor; }
            set { _isMentor = value; }
        }
        private bool _isShowEndTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isShowEndTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isShowEndTime
        {
            get { return _isShowEndTime; }
            set { _isShowEndTime = value; }
        }
        /// <summary>
        /// A varint int defaulting to 0. A value of 3 is written as one byte and -1 as ten.
        /// </summary>
        private int _evaluate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"evaluate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int evaluate
        {
            get { return _evaluate; }
            set { _evaluate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
