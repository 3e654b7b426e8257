/*
 * Request tagged ReqEnemyExplore carrying one long targetPlayerId; ResEnemyExploreMessage holds
 * the same id along with map, position and time fields.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ReqEnemyExploreMessage")]
    public class ReqEnemyExploreMessage : IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue, so it is not serialized unless changed; with targetPlayerId also
        /// 0, the encoded message is empty.
        /// </summary>
        private MID _msgID = MID.ReqEnemyExplore;
        private long _targetPlayerId;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ReqEnemyExplore)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Field 2 varint after key 0x10; ids above 127 need more than one byte.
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
