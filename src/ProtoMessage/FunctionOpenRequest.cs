/*
 * Request tagged FunctionOpenReq listing model ids; FunctionOpenResponse carries FunctionOpen
 * entries, each a model id with a state.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FunctionOpenRequest")]
    public class FunctionOpenRequest : IExtensible
    {
        private MID _msgID = MID.FunctionOpenReq;
        /// <summary>
        /// Getter-only list filled with Add, and decoding appends to it. Ids go out as separate
        /// field-2 varints, so a negative id costs ten bytes under TwosComplement.
        /// </summary>
        private readonly List<int> _modelIds = new List<int>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionOpenReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, Name="modelIds", DataFormat=DataFormat.TwosComplement)]
        public List<int> modelIds
        {
            get { return _modelIds; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
