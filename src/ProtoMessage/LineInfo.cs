/*
 * Describes one line as a pair of ints, line and state, under tags 1 and 2. Both are marked
 * required, so they are written even when zero. For example, a new instance encodes as the four
 * bytes 0x08 0x00 0x10 0x00. Instances are used as elements of the lines lists in the map replies.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 线路结构
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LineInfo")]
    [Serializable]
    public class LineInfo : global::ProtoBuf.IExtensible
    {
        public LineInfo() {}
        
        /// <summary>
        /// Has no DefaultValue, and because IsRequired is true, a 0 is still put on the wire.
        /// </summary>
        private int _line;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        /// <summary>
        /// Written under the same rule as line, so a state of 0 is sent explicitly as 0x10 0x00.
        /// </summary>
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
