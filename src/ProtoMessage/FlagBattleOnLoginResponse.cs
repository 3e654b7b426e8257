/*
 * Reply carrying a flagId in protobuf-net field 2 next to the fixed msgID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattleOnLoginResponse")]
    public class FlagBattleOnLoginResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FlagBattleOnLoginRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleOnLoginRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A flagId of 0 is the default and is omitted, so a receiver sees 0 both when 0 was sent
        /// and when the field was absent. A flagId of 5 encodes as 0x10 0x05.
        /// </summary>
        private int _flagId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flagId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flagId
        {
            get { return _flagId; }
            set { _flagId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
