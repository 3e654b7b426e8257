/*
 * Response tagged ResSearchPlayerShortCut carrying a list of Friends records, the same type
 * ResAgreeFeriendsNoticeMessage nests singly.
 */
namespace ProtoMessage
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResSearchPlayerShortCutMessage")]
    public class ResSearchPlayerShortCutMessage : IExtensible
    {
        private MID _msgID = MID.ResSearchPlayerShortCut;
        /// <summary>
        /// Getter-only, so callers add records and decoding appends; each Friends is written as its
        /// own length-prefixed field-2 submessage, and an empty list leaves only the tag, which
        /// itself is omitted at its default.
        /// </summary>
        private readonly List<Friends> _playerList = new List<Friends>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(MID.ResSearchPlayerShortCut)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        [ProtoMember(2, Name="playerList", DataFormat=DataFormat.Default)]
        public List<Friends> playerList
        {
            get { return _playerList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
