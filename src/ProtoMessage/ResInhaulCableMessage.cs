/*
 * Declares a protobuf-net contract carrying a message id, an InhaulCableEnum value, a long endTime
 * and an int type. Each is a varint under its tag and is skipped while at its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResInhaulCableMessage")]
    public class ResInhaulCableMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResInhaulCable;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResInhaulCable)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The zero value of InhaulCableEnum equals its DefaultValue and is not written. Other
        /// values travel as their underlying number under tag 2.
        /// </summary>
        private InhaulCableEnum _inhaulCable = default(InhaulCableEnum);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inhaulCable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(InhaulCableEnum))]
        public InhaulCableEnum inhaulCable
        {
            get { return _inhaulCable; }
            set { _inhaulCable = value; }
        }
        /// <summary>
        /// A long varint under tag 3. Because 0 is omitted, a reader sees an endTime of 0 both when
        /// the sender set 0 and when it never set the field.
        /// </summary>
        private long _endTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
