/*
 * Response tagged FunctionOpenGetRes that reports a FunctionOpen_State for one model id, the same
 * pair as FunctionOpen but with a message-kind tag in front.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FunctionOpenGetResponse")]
    public class FunctionOpenGetResponse : IExtensible
    {
        private MID _msgID = MID.FunctionOpenGetRes;
        private int _modelId;
        private FunctionOpen_State _state;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionOpenGetRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Zero is omitted on the wire, so a receiver cannot tell a sent 0 from a missing modelId;
        /// both read back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="modelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        /// <summary>
        /// Required, so the state is always written, even when it is the enum's zero value, unlike
        /// the optional fields above.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="state", DataFormat=DataFormat.TwosComplement)]
        public FunctionOpen_State state
        {
            get { return _state; }
            set { _state = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
