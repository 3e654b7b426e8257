/*
 * Encodes a reply that bundles an ID, a mapModelID, an optional Vector3 position, a line number
 * and a list of LineInfo entries, under tags 1 to 5. Scalar members with default values and a null
 * position are left out of the bytes. The lines list is created with the object and exposed only
 * through a getter. Reading fills it in place, and an empty list adds nothing to the output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 进入地图
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnterMapResponse")]
    [Serializable]
    public class EnterMapResponse : global::ProtoBuf.IExtensible
    {
        public EnterMapResponse() {}
        
        /// <summary>
        /// Preset to MID.EnterMapRes, the same as its DefaultValue, so the ID is sent only if
        /// changed. A reader's constructor supplies it otherwise.
        /// </summary>
        private MID _msgID = MID.EnterMapRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.EnterMapRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _mapModelID = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mapModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapModelID
        {
            get { return _mapModelID; }
            set { _mapModelID = value; }
        }
        /// <summary>
        /// Null until set. A null position writes nothing for tag 3, and the reader then also holds
        /// null.
        /// </summary>
        private Vector3 _position = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _line = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        /// <summary>
        /// Readonly and never replaced. When a message is read, each incoming entry is added to
        /// this same list. The member is not marked packed, so every LineInfo is written as its own
        /// tag 5 record, and an empty list writes nothing.
        /// </summary>
        private readonly List<LineInfo> _lines = new List<LineInfo>();
        [global::ProtoBuf.ProtoMember(5, Name = @"lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LineInfo> lines
        {
            get { return _lines; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
