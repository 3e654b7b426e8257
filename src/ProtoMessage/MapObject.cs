/*
 * Describes one object on a map with a required type and id, an optional modelID, and two optional
 * nested messages, absInfo and person, under tags 1 to 5. Type and id are written even when zero.
 * The other members are left out when 0 or null. A reader gets null for any nested message the
 * sender did not include, so callers must check absInfo and person before using them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 地图对象
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapObject")]
    [Serializable]
    public class MapObject : global::ProtoBuf.IExtensible
    {
        public MapObject() {}
        
        /// <summary>
        /// Required, so it is written even when 0, as 0x08 0x00.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Required long, so it is always written. For example, id 300 becomes 0x10 0xAC 0x02,
        /// while a negative id takes ten value bytes under TwosComplement.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Optional with default 0. A 0 is not sent, and readers see 0 when it is absent.
        /// </summary>
        private int _modelID = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        /// <summary>
        /// Null until set. When present, it is written as a length-prefixed nested AbsInfo under
        /// tag 4.
        /// </summary>
        private AbsInfo _absInfo = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"absInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AbsInfo absInfo
        {
            get { return _absInfo; }
            set { _absInfo = value; }
        }
        /// <summary>
        /// Also null by default and nested under tag 5 when present. No check ties person.id to
        /// this object's id.
        /// </summary>
        private PersonSyncAttribute _person = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"person", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PersonSyncAttribute person
        {
            get { return _person; }
            set { _person = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
