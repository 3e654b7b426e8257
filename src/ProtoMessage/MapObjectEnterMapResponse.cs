/*
 * Delivers a batch of MapObject entries with the message ID in field 1. Each entry is serialized
 * as a nested message under field 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapObjectEnterMapResponse")]
    public class MapObjectEnterMapResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapObjectEnterMapRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapObjectEnterMapRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Only a getter is exposed: callers add objects to this list, and deserialization appends
        /// to it, so the order on the wire becomes the list order. An empty batch produces no field
        /// 2 at all.
        /// </summary>
        private readonly List<MapObject> _mapObjects = new List<MapObject>();
        [global::ProtoBuf.ProtoMember(2, Name=@"mapObjects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MapObject> mapObjects
        {
            get { return _mapObjects; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
