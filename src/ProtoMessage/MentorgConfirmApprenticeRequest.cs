/*
 * Sends two flags, isAgree and isMentor, after the message ID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgConfirmApprenticeRequest")]
    public class MentorgConfirmApprenticeRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgConfirmApprenticeReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgConfirmApprenticeReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Both bools default to false and are sent only when true. With both true, fields 2 and 3
        /// are each written with value 1; with both false, nothing is written and the receiver
        /// reads false, false.
        /// </summary>
        private bool _isAgree;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAgree
        {
            get { return _isAgree; }
            set { _isAgree = value; }
        }
        private bool _isMentor;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isMentor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isMentor
        {
            get { return _isMentor; }
            set { _isMentor = value; }
        }
        /// <summary>
        /// Unknown fields go here instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
