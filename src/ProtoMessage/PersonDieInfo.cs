/*
 * Records one death as a pair of long ids, the person id and the killId, for the dieInfo list of
 * ResPersonDieMessage. Both are optional varints, so an id of 0 is not sent and cannot be told
 * apart from an absent one.
 */
using System;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"PersonDieInfo")]
    public class PersonDieInfo : ProtoBuf.IExtensible
    {
        public PersonDieInfo() {}
        
        private long _id;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _killId;
        /// <summary>
        /// killId uses tag 2 with wire type 0, so its key byte is 0x10.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long killId
        {
            get { return _killId; }
            set { _killId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
