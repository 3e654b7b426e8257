/*
 * Pairs a model id with a FunctionOpen_State value; it has no msgID tag and appears nested in the
 * lists of FunctionOpenResponse and FunctionOpenListResponse.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="FunctionOpen")]
    public class FunctionOpen : IExtensible
    {
        private int _modelId;
        private FunctionOpen_State _state;
        private IExtension extensionObject;
        
        /// <summary>
        /// IsRequired=true makes protobuf-net write both fields even when they hold zero, e.g.
        /// modelId 0 still costs two bytes, key 0x08 then 0x00.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="state", DataFormat=DataFormat.TwosComplement)]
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
