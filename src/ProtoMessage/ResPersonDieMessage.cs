/*
 * Response identified by MID.ResPersonDie that lists deaths as PersonDieInfo pairs of victim and
 * killer ids. It sends a skillID, a fire position and an acttackCount alongside them.
 */
using System;
using System.Collections.Generic;

namespace ProtoMessage
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ResPersonDieMessage")]
    public class ResPersonDieMessage : ProtoBuf.IExtensible
    {
        public ResPersonDieMessage() {}
        
        /// <summary>
        /// If the initializer and DefaultValue ever differ, a msgID set equal to the DefaultValue
        /// is skipped on write and reads back as the initializer instead.
        /// </summary>
        private MID _msgID = MID.ResPersonDie;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(MID.ResPersonDie)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each PersonDieInfo is a separate tag 2 record appended on read, so duplicates and order
        /// are kept as sent.
        /// </summary>
        private readonly List<PersonDieInfo> _dieInfo = new List<PersonDieInfo>();
        [ProtoBuf.ProtoMember(2, Name=@"dieInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PersonDieInfo> dieInfo
        {
            get { return _dieInfo; }
        }

        private int _skillID;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private Vector3 _fire;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fire", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Vector3 fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private int _acttackCount;
        /// <summary>
        /// acttackCount is tag 5 here but tag 4 in ReqCountHurtResultMessage. Only the number
        /// within this class matters to its decoder.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"acttackCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int acttackCount
        {
            get { return _acttackCount; }
            set { _acttackCount = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
