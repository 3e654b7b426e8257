using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattleOnLoginResponse")]
    public class FlagBattleOnLoginResponse : global::ProtoBuf.IExtensible
    {
        private MID _jalvonorID = MID.FlagBattleOnLoginRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleOnLoginRes)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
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
