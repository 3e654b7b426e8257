/*
 * Encodes a reply that sends the current set of LineInfo entries under tag 2, after its ID under
 * tag 1. With the ID unchanged and the list empty, it encodes as zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 切换线路信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapLineChangeResponse")]
    [Serializable]
    public class MapLineChangeResponse : global::ProtoBuf.IExtensible
    {
        public MapLineChangeResponse() {}
        
        /// <summary>
        /// Initial value MID.MapLineChangeRes equals its DefaultValue, so it stays off the wire
        /// unless changed. Receivers get it back from their constructor.
        /// </summary>
        private MID _msgID = MID.MapLineChangeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapLineChangeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is fixed for the object's lifetime, and readers append decoded entries to it.
        /// The member is not packed, so two entries produce two separate tag 2 records, and list
        /// order is the order on the wire.
        /// </summary>
        private readonly List<LineInfo> _lines = new List<LineInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LineInfo> lines
        {
            get { return _lines; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
