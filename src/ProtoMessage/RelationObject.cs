/*
 * A protobuf record of sixteen optional fields covering an id, a name, a map model id, a position,
 * levels, health and flags. protobuf-net writes each field only when it differs from its
 * DefaultValue. As a result, zeros, false, an empty name and a null position never reach the wire,
 * and the reader keeps its own initializers for them. The nested Vector3 travels as a
 * length-delimited sub-message.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelationObject")]
    public class RelationObject : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field numbers 1 to 15 get a one-byte key on the wire. Fields numbered above them cost
        /// two-byte keys, as circuit at 16 already does.
        /// </summary>
        private int _mapModelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapModelId
        {
            get { return _mapModelId; }
            set { _mapModelId = value; }
        }
        /// <summary>
        /// This is null by default and then omitted. When set, it is written as a length-delimited
        /// sub-message with key (2 &lt;&lt; 3) | 2 = 18, so receivers must null-check position.
        /// </summary>
        private Vector3 _position = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        private long _id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue are both the empty string, so an empty name is not sent
        /// and decodes back as empty, not null. A null assigned here is also skipped by the
        /// serializer.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private int _sex;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// A bool in the default format is a one-byte varint, 0 or 1. false equals the default and
        /// is left out.
        /// </summary>
        private bool _robot;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"robot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool robot
        {
            get { return _robot; }
            set { _robot = value; }
        }
        private int _fashionID;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fashionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fashionID
        {
            get { return _fashionID; }
            set { _fashionID = value; }
        }
        private int _weaponUpLevel;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"weaponUpLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weaponUpLevel
        {
            get { return _weaponUpLevel; }
            set { _weaponUpLevel = value; }
        }
        /// <summary>
        /// The Name string matches the capitalized property as it stands and is seen only by
        /// text-based schema tools. The binary format identifies this field solely by the number
        /// 11.
        /// </summary>
        private int _IntensifyAwaken;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"IntensifyAwaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int IntensifyAwaken
        {
            get { return _IntensifyAwaken; }
            set { _IntensifyAwaken = value; }
        }
        private int _equipID;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"equipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int equipID
        {
            get { return _equipID; }
            set { _equipID = value; }
        }
        /// <summary>
        /// hp and maxHp are independent varints, and nothing here keeps hp within 0 to maxHp, so a
        /// reader must not assume it.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _maxHp;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        private bool _isOnline;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        /// <summary>
        /// As field 16, circuit has the key (16 &lt;&lt; 3) | 0 = 128, which needs two varint
        /// bytes, 0x80 0x01, instead of one.
        /// </summary>
        private int _circuit;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"circuit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int circuit
        {
            get { return _circuit; }
            set { _circuit = value; }
        }
        /// <summary>
        /// Receives any field number a peer sends that is not declared above, and writes it back
        /// out unchanged when this object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
