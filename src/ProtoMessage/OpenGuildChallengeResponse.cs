using System;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// Response with no payload besides its MID; its arrival alone carries the message.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "OpenGuildChallengeResponse")]
    public class OpenGuildChallengeResponse : IExtensible
    {

        private MID _jalvonorID = MID.OpenGuildChallengeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "jalvonorID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.OpenGuildChallengeRes)]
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
