/*
 * Defines a protobuf-net contract with three optional fields: an MID tag preset to
 * MID.ReqHeadFrameChange, an int type and a string headFrame. Callers build an instance, fill it
 * through the setters and hand it to a protobuf-net serializer. Fields still at their declared
 * defaults are left off the wire, and a reader rebuilds them from the initializers.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeadFrameChangeMessage")]
    public class ReqHeadFrameChangeMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue must name the same MID. The value is skipped when it
        /// equals the default, so a mismatch would make a reader restore a different id.
        /// </summary>
        private MID _msgID = MID.ReqHeadFrameChange;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqHeadFrameChange)]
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
        private string _headFrame = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string headFrame
        {
            get { return _headFrame; }
            set { _headFrame = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
