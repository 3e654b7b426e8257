/*
 * Carries a request with its MID, a take-down flag and a target config id, serialized by
 * protobuf-net under the tag number on each property. msgID starts at MID.TitleTakeReq, and its
 * DefaultValue is the same value. So the id is left off the wire while unchanged, and the receiver
 * gets it back from the field initializer.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TakeTileRequest")]
    public class TakeTileRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.TitleTakeReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.TitleTakeReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private bool _isTakeDown;
        /// <summary>
        /// false equals the DefaultValue, so a false flag is not written, and a reader treats a
        /// missing field as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isTakeDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isTakeDown
        {
            get { return _isTakeDown; }
            set { _isTakeDown = value; }
        }
        private int _targetConfigID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetConfigID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int targetConfigID
        {
            get { return _targetConfigID; }
            set { _targetConfigID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
