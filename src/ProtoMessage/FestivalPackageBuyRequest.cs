/*
 * Request message that sends one model id for a purchase, with tag 1 holding the message kind and
 * tag 2 the model id.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "FestivalPackageBuyRequest")]
    public class FestivalPackageBuyRequest: IExtensible
    {

        /// <summary>
        /// Preset so a new instance already identifies itself. The matching DefaultValue means this
        /// value is skipped on encode and comes from the initializer when tag 1 is absent on
        /// decode.
        /// </summary>
        private MID _msgID = MID.FestivalPackageBuyReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.FestivalPackageBuyReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
