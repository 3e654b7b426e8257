/*
 * Declares the protobuf-net reply tagged MID.MentorgRes: an int type, a motto string, a repeated
 * list of Mentor records and an optional nested AlreadyMentor. Scalar members are skipped on the
 * wire when they equal their declared defaults, the list writes one field-4 entry per element, and
 * the nested message is written only when it is not null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgRespons")]
    public class MentorgRespons : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _motto = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"motto", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string motto
        {
            get { return _motto; }
            set { _motto = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so it is never null and callers add or clear items rather than
        /// replace it; decoding appends each field-4 entry in wire order, so two Mentor entries in
        /// the data give Count 2.
        /// </summary>
        private readonly List<Mentor> _mentorRecordList = new List<Mentor>();
        [global::ProtoBuf.ProtoMember(4, Name=@"mentorRecordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Mentor> mentorRecordList
        {
            get { return _mentorRecordList; }
        }
        /// <summary>
        /// Null by default with DefaultValue(null), so field 5 is written only once a value is
        /// assigned, and readers must check for null.
        /// </summary>
        private AlreadyMentor _alreadyMentor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"alreadyMentor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AlreadyMentor alreadyMentor
        {
            get { return _alreadyMentor; }
            set { _alreadyMentor = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
