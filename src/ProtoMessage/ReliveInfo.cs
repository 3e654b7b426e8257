/*
 * A protobuf record holding a 64-bit targetID, an hp value and an alreadySesurrectionCount. Each
 * is an optional varint that is dropped from the wire when zero.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReliveInfo")]
    public class ReliveInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A targetID of 300 encodes as two bytes, 0xAC 0x02. Ids at or above 2^56 need nine or
        /// more bytes, and 0 is not sent at all.
        /// </summary>
        private long _targetID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private int _hp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// The wire name repeats the property spelling exactly. Changing the Name string would not
        /// affect binary peers, but changing the number 3 would.
        /// </summary>
        private int _alreadySesurrectionCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"alreadySesurrectionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int alreadySesurrectionCount
        {
            get { return _alreadySesurrectionCount; }
            set { _alreadySesurrectionCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
