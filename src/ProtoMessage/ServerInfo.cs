/*
 * Describes one server entry as a protobuf-net message with ten optional fields under tags 1 to
 * 10: an unsigned id, a name, zoneid, state, two bools, level, job, sex and openTime. Every field
 * uses its type's default as DefaultValue, so any member left at zero, false or an empty string is
 * not written. A reader can't tell an absent field from one sent with that default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerInfo")]
    public class ServerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An unsigned value written as a plain varint. A small id takes one byte, and the largest
        /// uint takes five.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _zoneid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        /// <summary>
        /// An int written as a plain varint. A negative value takes ten bytes on the wire because
        /// protobuf sign-extends it to 64 bits, while 0 is not written at all.
        /// </summary>
        private int _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Bools use the Default format, which is one varint byte. false matches the DefaultValue
        /// and is omitted, so only true values travel.
        /// </summary>
        private bool _newstate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"newstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool newstate
        {
            get { return _newstate; }
            set { _newstate = value; }
        }
        private bool _recommend;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recommend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool recommend
        {
            get { return _recommend; }
            set { _recommend = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _job;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private int _sex;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// Tag 10 is the highest in this message. A new field needs an unused tag, because reusing
        /// any of 1 to 10 would misread data written with the old meaning.
        /// </summary>
        private long _openTime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long openTime
        {
            get { return _openTime; }
            set { _openTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
