/*
 * Describes one entry of RobotListResponse as a protobuf-net contract without msgID. It holds a
 * configId, a name, and four integers: level, job, fight and cost. Every field is optional with a
 * zero or empty default. So a reader cannot tell a zero value from a field the sender left out,
 * and only non-default fields cost bytes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RobotPanelInfo")]
    public class RobotPanelInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Example: configId 3 with name "A" and all other fields 0 encodes as 0x08 0x03 0x12 0x01
        /// 0x41.
        /// </summary>
        private int _configId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        /// <summary>
        /// An int written with TwosComplement. A value above 127 needs two bytes; for example, 300
        /// becomes 0xAC 0x02 after key 0x28.
        /// </summary>
        private int _fight;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// Encoded like the other integers. A negative cost would be written as ten bytes, since no
        /// zigzag is applied.
        /// </summary>
        private int _cost;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
