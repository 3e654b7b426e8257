using System;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// Request with no payload besides its MID; the reply is a LuckTurntableDrawResponse.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "LuckTurntableDrawRequest")]
    public class LuckTurntableDrawRequest: IExtensible
    {

        private MID _jalvonorID = MID.LuckTurntableDrawReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.LuckTurntableDrawReq)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
