/*
 * Protobuf-net request under the ReqTaskFinsh message id that carries a task model id and a map
 * value. Each property maps to a fixed tag, so renaming a property leaves the wire format intact,
 * while renumbering a tag breaks it.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTaskFinshMessage")]
    public class ReqTaskFinshMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqTaskFinsh;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqTaskFinsh)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _taskModelID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int taskModelID
        {
            get { return _taskModelID; }
            set { _taskModelID = value; }
        }
        /// <summary>
        /// Typed as MID rather than int. default(MID) is the enum's zero value and is also the
        /// declared default, so it is omitted when serialized and an unset map looks the same as a
        /// zero one.
        /// </summary>
        private MID _mapID = default(MID);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(MID))]
        public MID mapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
