/*
 * Purchase request carrying the message kind in tag 1 and a single model id in tag 2.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "FreeReturnBuyRequest")]
    public class FreeReturnBuyRequest: IExtensible
    {

        private MID _msgID = MID.FreeReturnBuyReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.FreeReturnBuyReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Written as a signed varint. A negative id encodes to ten bytes, while zero matches the
        /// DefaultValue and is omitted entirely.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// Holds unrecognised tags read from the wire so they survive a decode and re-encode. It
        /// stays null until protobuf-net asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
