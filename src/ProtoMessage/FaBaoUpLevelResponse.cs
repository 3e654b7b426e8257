/*
 * Protobuf-net response message tagged FaBaoUpLevelRes that returns one FaBaoLevelExp as a nested
 * message. FaBaoUpStarResponse carries the same type under the same tag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoUpLevelResponse")]
    public class FaBaoUpLevelResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Kept equal to its DefaultValue, so it is absent unless changed and restored from this
        /// initializer when read.
        /// </summary>
        private MID _msgID = MID.FaBaoUpLevelRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoUpLevelRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private FaBaoLevelExp _levelExp;
        /// <summary>
        /// Written length-prefixed under tag 2 when it is not null. An absent field deserializes to
        /// null, so callers must check it before reading level data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoLevelExp levelExp
        {
            get { return _levelExp; }
            set { _levelExp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
