/*
 * Request tagged GatherInterruptReq holding an int configId and a long id, numbered like
 * GatherStartRequest with configId as field 2 and id as field 3.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="GatherInterruptRequest")]
    public class GatherInterruptRequest : IExtensible
    {
        private MID _msgID = MID.GatherInterruptReq;
        private int _configId;
        private long _id;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.GatherInterruptReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Written only when non-zero; e.g. configId 5 becomes key 0x10 then 0x05, while 0 produces
        /// no bytes.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="configId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        /// <summary>
        /// TwosComplement sends the long as a plain varint, so ids up to 127 take one byte and any
        /// negative id takes ten.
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
