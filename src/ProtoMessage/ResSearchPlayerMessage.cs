/*
 * Carries a repeated Friends list named playerList on tag 2 under message id ResSearchPlayer, the
 * same element type as ResRecentContactsMessage. protobuf-net maps it from the attributes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSearchPlayerMessage")]
    public class ResSearchPlayerMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResSearchPlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResSearchPlayer)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and never null; protobuf-net appends decoded entries here, so an empty result
        /// is an empty list, not null.
        /// </summary>
        private readonly List<Friends> _playerList = new List<Friends>();
        [global::ProtoBuf.ProtoMember(2, Name=@"playerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Friends> playerList
        {
            get { return _playerList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
