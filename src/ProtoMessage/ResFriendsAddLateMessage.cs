/*
 * Response tagged ResFriendsAddLate pairing a long targetPlayerId with an int status code.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResFriendsAddLateMessage")]
    public class ResFriendsAddLateMessage : IExtensible
    {
        private MID _msgID = MID.ResFriendsAddLate;
        private long _targetPlayerId;
        /// <summary>
        /// Plain int with no enum type, so the meaning of each value is left to callers; 0 is the
        /// default and is not written.
        /// </summary>
        private int _status;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ResFriendsAddLate)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Dropped when 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="targetPlayerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long targetPlayerId
        {
            get { return _targetPlayerId; }
            set { _targetPlayerId = value; }
        }

        /// <summary>
        /// Field 3, key 0x18; a status of 2 encodes as 0x18 0x02, and a negative status takes ten
        /// bytes under TwosComplement.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
