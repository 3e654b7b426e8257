/*
 * Carries two integers, serverLevel and isExpAdd, under MID.ResServerLevel as a protobuf-net
 * contract. Every field is optional and is skipped on write while it equals its declared default.
 * protobuf-net runs the constructor before reading, so any field missing from the stream keeps its
 * initializer value.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResServerLevelMessage")]
    public class ResServerLevelMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer matches the DefaultValue, so protobuf-net omits msgID while it holds
        /// that value. A reader still sees it because construction sets it again.
        /// </summary>
        private MID _msgID = MID.ResServerLevel;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResServerLevel)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _serverLevel;
        /// <summary>
        /// Written as a plain varint. A value of 0 is skipped as the default, and 30 encodes as key
        /// 0x10 then 0x1E. A negative value takes ten bytes because TwosComplement applies no
        /// zigzag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverLevel
        {
            get { return _serverLevel; }
            set { _serverLevel = value; }
        }
        private int _isExpAdd;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isExpAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isExpAdd
        {
            get { return _isExpAdd; }
            set { _isExpAdd = value; }
        }
        /// <summary>
        /// Holds fields from the stream whose tags this class does not declare. GetExtensionObject
        /// creates it lazily, so those fields survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
