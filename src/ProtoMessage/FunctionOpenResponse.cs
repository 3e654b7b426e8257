/*
 * Response tagged FunctionOpenRes whose data list holds FunctionOpen entries; it has the same
 * layout as FunctionOpenListResponse under a different tag and field name.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FunctionOpenResponse")]
    public class FunctionOpenResponse : IExtensible
    {
        private MID _msgID = MID.FunctionOpenRes;
        /// <summary>
        /// Getter-only, so callers add entries and decoding appends to whatever is already in the
        /// list; duplicates are kept as given.
        /// </summary>
        private readonly List<FunctionOpen> _data = new List<FunctionOpen>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionOpenRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, Name="data", DataFormat=DataFormat.Default)]
        public List<FunctionOpen> data
        {
            get { return _data; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
