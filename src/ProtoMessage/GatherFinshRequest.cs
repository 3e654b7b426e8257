/*
 * Request tagged GatherFinshReq naming a target by a long id and an int configId;
 * GatherFinshResponse has the same two fields with the same numbers.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="GatherFinshRequest")]
    public class GatherFinshRequest : IExtensible
    {
        private MID _msgID = MID.GatherFinshReq;
        private long _id;
        private int _configId;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.GatherFinshReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// A long id of 0 equals DefaultValue and is dropped; a value like 300 encodes as the two
        /// varint bytes 0xAC 0x02 after key 0x10.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// configId is field 3 here, while GatherStartRequest and GatherInterruptRequest put
        /// configId at 2 and id at 3, so their numbering differs.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="configId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
