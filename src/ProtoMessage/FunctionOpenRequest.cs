namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Asks about several model ids in one message. An empty list sends only jalvonorID.
    /// </summary>
    [Serializable, ProtoContract(Name="FunctionOpenRequest")]
    public class FunctionOpenRequest : IExtensible
    {
        private MID _jalvonorID = MID.FunctionOpenReq;
        private readonly List<int> _modelIds = new List<int>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="jalvonorID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionOpenReq)]
        public MID jalvonorID
        {
            get { return _jalvonorID; }
            set { _jalvonorID = value; }
        }

        /// <summary>
        /// Order of ids is kept on the wire; duplicates are sent as given.
        /// </summary>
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
