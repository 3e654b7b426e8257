/*
 * Carries four ints, status, day, vipType and modelID, as a protobuf-net message with varint
 * encoding under tags 1 to 4.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Vip")]
    public class Vip : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All four default to zero and are skipped at zero, so a fresh Vip encodes empty, and a
        /// reader cannot tell an explicit zero from an unset field.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _day;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _vipType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vipType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipType
        {
            get { return _vipType; }
            set { _vipType = value; }
        }
        private int _modelID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        /// <summary>
        /// The extension object keeps any fields the reader does not recognize, so they are written
        /// back if this instance is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
