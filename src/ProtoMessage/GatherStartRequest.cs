/*
 * Request tagged GatherStartReq with an int configId and a long id; its layout matches
 * GatherInterruptRequest, so with msgID left at its default, equal configId and id give identical
 * bytes for both types.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="GatherStartRequest")]
    public class GatherStartRequest : IExtensible
    {
        /// <summary>
        /// Matches DefaultValue, so protobuf-net leaves field 1 out unless it is reassigned to
        /// another MID.
        /// </summary>
        private MID _msgID = MID.GatherStartReq;
        private int _configId;
        private long _id;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.GatherStartReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, IsRequired=false, Name="configId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        /// <summary>
        /// Field 3; a value of 0L is dropped, anything else goes out as a varint after key 0x18.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
