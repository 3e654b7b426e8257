/*
 * Encodes a reply that lists the long ids under tag 2, after its ID under tag 1. The ids list is
 * created with the object and filled in place when a message is read. An empty list contributes no
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 退出地图
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapObjectExitMapResponse")]
    [Serializable]
    public class MapObjectExitMapResponse : global::ProtoBuf.IExtensible
    {
        public MapObjectExitMapResponse() {}
        
        /// <summary>
        /// Starts as MID.MapObjectExitMapRes, equal to its DefaultValue, so it is omitted unless
        /// reassigned.
        /// </summary>
        private MID _msgID = MID.MapObjectExitMapRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapObjectExitMapRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Not packed, so each id gets its own key. For example, ids 5 and 7 become 0x10 0x05 0x10
        /// 0x07. Reading appends to this list and does not clear it first, and duplicate ids are
        /// kept as sent.
        /// </summary>
        private readonly List<long> _id = new List<long>();
        [global::ProtoBuf.ProtoMember(2, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
