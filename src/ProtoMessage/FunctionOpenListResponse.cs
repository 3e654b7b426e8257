/*
 * Response tagged FunctionOpenListRes carrying a list of FunctionOpen entries, each a model id
 * with its state. It has the same shape as FunctionOpenResponse, differing only in tag and field
 * name.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FunctionOpenListResponse")]
    public class FunctionOpenListResponse : IExtensible
    {
        private MID _msgID = MID.FunctionOpenListRes;
        /// <summary>
        /// Getter-only, so decoding appends entries here; each element is written as its own
        /// length-prefixed field-2 submessage, and an empty list writes nothing.
        /// </summary>
        private readonly List<FunctionOpen> _functionOpen = new List<FunctionOpen>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionOpenListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, Name="functionOpen", DataFormat=DataFormat.Default)]
        public List<FunctionOpen> functionOpen
        {
            get { return _functionOpen; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
