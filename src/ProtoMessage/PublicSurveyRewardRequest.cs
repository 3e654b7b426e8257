/*
 * Request message that carries nothing but its message kind in tag 1, so a default instance
 * serializes to no bytes and the receiver relies on the kind alone.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "PublicSurveyRewardRequest")]
    public class PublicSurveyRewardRequest: IExtensible
    {

        private MID _msgID = MID.PublicSurveyRewardReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.PublicSurveyRewardReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Collects unknown tags met during decoding.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
