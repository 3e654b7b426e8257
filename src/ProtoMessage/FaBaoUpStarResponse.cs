/*
 * Protobuf-net response message tagged FaBaoUpStarRes that carries a nested FaBaoLevelExp plus an
 * integer star id. Both are optional: a null levelExp and a starId of 0 are not written, and they
 * read back as null and 0.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoUpStarResponse")]
    public class FaBaoUpStarResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted while it equals its DefaultValue; the initializer supplies it again on
        /// deserialization.
        /// </summary>
        private MID _msgID = MID.FaBaoUpStarRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoUpStarRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private FaBaoLevelExp _levelExp;
        /// <summary>
        /// The nested message goes under tag 2, length-prefixed. A null value writes nothing and
        /// reads back as null, so it needs a check before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoLevelExp levelExp
        {
            get { return _levelExp; }
            set { _levelExp = value; }
        }
        private int _starId;
        /// <summary>
        /// Tag 3 is a varint. A value of 0 cannot be told apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"starId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int starId
        {
            get { return _starId; }
            set { _starId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
