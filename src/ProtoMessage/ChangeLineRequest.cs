/*
 * Encodes a request that carries a line number, with msgID at tag 1 and line at tag 2. Both are
 * optional, and a fresh request encodes as zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 换线
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChangeLineRequest")]
    [Serializable]
    public class ChangeLineRequest : global::ProtoBuf.IExtensible
    {
        public ChangeLineRequest() {}
        
        /// <summary>
        /// Starts as MID.ChangeLineReq, the same as its DefaultValue. That value is not written,
        /// and the receiver's constructor puts it back. Only a changed ID costs bytes on the wire.
        /// </summary>
        private MID _msgID = MID.ChangeLineReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ChangeLineReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _line = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
