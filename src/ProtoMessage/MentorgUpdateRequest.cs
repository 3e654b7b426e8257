/*
 * Carries the protobuf-net request tagged MID.MentorgUpdateReq, with an int type in field 2 and a
 * bool isRefresh in field 3. Like the other members, isRefresh is omitted when it holds its
 * default, so only true is actually sent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MentorgUpdateRequest")]
    public class MentorgUpdateRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MentorgUpdateReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MentorgUpdateReq)]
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
        /// A bool goes on the wire as varint 0 or 1; false matches default(bool) and is never
        /// written, so a missing field 3 reads back as false.
        /// </summary>
        private bool _isRefresh;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isRefresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isRefresh
        {
            get { return _isRefresh; }
            set { _isRefresh = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
