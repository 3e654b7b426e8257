/*
 * Request message with no payload beyond its message kind in tag 1. An instance left at defaults
 * encodes to an empty byte sequence because the kind equals its DefaultValue.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "LuckTurntableDrawRequest")]
    public class LuckTurntableDrawRequest: IExtensible
    {

        private MID _msgID = MID.LuckTurntableDrawReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.LuckTurntableDrawReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Keeps any unknown tags seen on decode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
