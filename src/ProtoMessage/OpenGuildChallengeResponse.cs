/*
 * Reply message carrying only its message kind in tag 1. At its default kind it encodes to zero
 * bytes, and decoding keeps the preset kind.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "OpenGuildChallengeResponse")]
    public class OpenGuildChallengeResponse : IExtensible
    {

        private MID _msgID = MID.OpenGuildChallengeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.OpenGuildChallengeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Receives any extra tags a sender includes.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
