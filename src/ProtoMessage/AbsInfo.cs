/*
 * Holds up to three Vector3 values (position, direction and targetPosition) as one message for the
 * ProtoBuf library, under tags 1 to 3. Each is optional and starts null. A null member is left out
 * of the encoded bytes, so a reader sees null for any of them the sender did not set. Fields a
 * sender adds that this contract does not list are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 坐标结构
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"AbsInfo")]
    [Serializable]
    public class AbsInfo : global::ProtoBuf.IExtensible
    {
        public AbsInfo() {}
        
        /// <summary>
        /// Null on construction and after reading a message without tag 1, so callers must check
        /// before using it.
        /// </summary>
        private Vector3 _position = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        private Vector3 _direction = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private Vector3 _targetPosition = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"targetPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Vector3 targetPosition
        {
            get { return _targetPosition; }
            set { _targetPosition = value; }
        }
        /// <summary>
        /// Made only when the library calls with createIfMissing true. It keeps unlisted incoming
        /// fields so that re-serializing the object passes them on.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
