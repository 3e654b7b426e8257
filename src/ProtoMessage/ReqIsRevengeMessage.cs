/*
 * Request tagged ReqIsRevenge naming one player by targetPlayerId; ResIsRevengeMessage has the
 * same id field plus a bool status.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ReqIsRevengeMessage")]
    public class ReqIsRevengeMessage : IExtensible
    {
        private MID _msgID = MID.ReqIsRevenge;
        private long _targetPlayerId;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ReqIsRevenge)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Encoded as a plain varint; negative ids are legal values but take ten bytes, and 0 is
        /// omitted since it equals DefaultValue.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="targetPlayerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long targetPlayerId
        {
            get { return _targetPlayerId; }
            set { _targetPlayerId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
