/*
 * Request tagged FunctionOpenGetReq that names one model id; FunctionOpenGetResponse has the same
 * modelId field plus a state.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FunctionOpenGetRequest")]
    public class FunctionOpenGetRequest : IExtensible
    {
        private MID _msgID = MID.FunctionOpenGetReq;
        private int _modelId;
        private IExtension extensionObject;
        
        /// <summary>
        /// Since the field starts equal to its DefaultValue, protobuf-net omits it when unchanged,
        /// and decoding a message without it leaves this initial tag in place.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionOpenGetReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// A modelId of 0 matches DefaultValue and is not written at all.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="modelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
