/*
 * Response tagged GatherFinshRes with the same fields and numbering as GatherFinshRequest; only
 * the msgID default differs.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="GatherFinshResponse")]
    public class GatherFinshResponse : IExtensible
    {
        /// <summary>
        /// Left off the wire while it equals GatherFinshRes, so decoding a message without field 1
        /// still yields this tag.
        /// </summary>
        private MID _msgID = MID.GatherFinshRes;
        private long _id;
        private int _configId;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.GatherFinshRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Zero is both the default and the unsent value, so a configId of 0 cannot be told apart
        /// from an absent one.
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
