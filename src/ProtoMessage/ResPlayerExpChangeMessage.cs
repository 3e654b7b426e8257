/*
 * Sends a single long, currentExp, on tag 2, with message id ResPlayerExpChange on tag 1.
 * protobuf-net serializes it from the attributes and stores unrecognized tags in the extension
 * object.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerExpChangeMessage")]
    public class ResPlayerExpChangeMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResPlayerExpChange;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPlayerExpChange)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A 64-bit varint: 0 equals the DefaultValue and is not written, small positive values
        /// take few bytes, and any negative value takes ten.
        /// </summary>
        private long _currentExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long currentExp
        {
            get { return _currentExp; }
            set { _currentExp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
