/*
 * Encodes a request with an ID and an int type under tags 1 and 2. Each member is optional and has
 * a DefaultValue equal to its starting value, so only changed values appear on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 游戏内加载完成
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnterMapLoadFinshRequest")]
    [Serializable]
    public class EnterMapLoadFinshRequest : global::ProtoBuf.IExtensible
    {
        public EnterMapLoadFinshRequest() {}
        
        /// <summary>
        /// Set to MID.EnterMapLoadFinshReq by default and matching its DefaultValue, so it is
        /// omitted unless reassigned. A reader that gets no tag 1 keeps the same value from its
        /// constructor.
        /// </summary>
        private MID _msgID = MID.EnterMapLoadFinshReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.EnterMapLoadFinshReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A type of 0 is not written. For example, type 2 is sent as 0x10 0x02. Receivers cannot
        /// tell an explicit 0 from an absent field.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
