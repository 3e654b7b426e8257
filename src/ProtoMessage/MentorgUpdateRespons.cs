/*
 * Declares the protobuf-net reply tagged MID.MentorgUpdateRes, holding an int type and a repeated
 * list of Mentor records. The list uses the same Mentor element type as MentorgRespons but sits at
 * field number 3 here, not 4.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgUpdateRespons")]
    public class MentorgUpdateRespons : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgUpdateRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgUpdateRes)]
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
        /// <summary>
        /// Exposed without a setter, so code fills it through Add; an empty list writes nothing and
        /// reads back as an empty list rather than null.
        /// </summary>
        private readonly List<Mentor> _mentorRecordList = new List<Mentor>();
        [global::ProtoBuf.ProtoMember(3, Name=@"mentorRecordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Mentor> mentorRecordList
        {
            get { return _mentorRecordList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
