/*
 * Protobuf message with a message-kind tag and a repeated list of integer ids; protobuf-net maps
 * each attributed property to its numbered field.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FunctionListResponse")]
    public class FunctionListResponse : IExtensible
    {
        private MID _msgID = MID.FunctionListRes;
        /// <summary>
        /// Getter-only list, so decoding appends ids here and callers fill it with Add; each id is
        /// sent as its own field-2 entry and duplicates stay.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.FunctionListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, Name="ids", DataFormat=DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
