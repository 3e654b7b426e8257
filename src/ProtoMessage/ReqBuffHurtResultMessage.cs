/*
 * Request carrying a list of target ids and one Person_State, with msgID preset to
 * MID.ReqBuffHurtResult.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ReqBuffHurtResultMessage")]
    public class ReqBuffHurtResultMessage : ProtoBuf.IExtensible
    {
        public ReqBuffHurtResultMessage() {}
        
        private MID _msgID = MID.ReqBuffHurtResult;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ReqBuffHurtResult)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Not packed, so each id is written as its own tag 2 varint. Three targets mean three key
        /// bytes of 0x10, each followed by an id. Duplicates are kept in their order.
        /// </summary>
        private readonly List<long> _targetID = new List<long>();
        [ProtoBuf.ProtoMember(2, Name=@"targetID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<long> targetID
        {
            get { return _targetID; }
        }

        /// <summary>
        /// Starts at Person_State.SHIELD, which matches its DefaultValue. SHIELD is therefore never
        /// written, and a receiver reads SHIELD whenever tag 3 is absent.
        /// </summary>
        private Person_State _state = Person_State.SHIELD;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(Person_State.SHIELD)]
        public Person_State state
        {
            get { return _state; }
            set { _state = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
