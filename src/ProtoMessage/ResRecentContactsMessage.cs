/*
 * Carries a repeated Friends list named recentcontactList on tag 2 under message id
 * ResRecentContacts. It uses the same element type as ResSearchPlayerMessage, and protobuf-net
 * reads and writes it from the attributes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRecentContactsMessage")]
    public class ResRecentContactsMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResRecentContacts;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResRecentContacts)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Get-only; the deserializer adds entries to this list in wire order, and an empty list
        /// puts nothing on the wire.
        /// </summary>
        private readonly List<Friends> _recentcontactList = new List<Friends>();
        [global::ProtoBuf.ProtoMember(2, Name=@"recentcontactList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Friends> recentcontactList
        {
            get { return _recentcontactList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
