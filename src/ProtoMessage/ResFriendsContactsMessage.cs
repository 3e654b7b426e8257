/*
 * Declares a protobuf-net contract with a message id and a list of FriendsContacts records. Each
 * list element is encoded by the FriendsContacts contract and tagged 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFriendsContactsMessage")]
    public class ResFriendsContactsMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResFriendsContacts;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResFriendsContacts)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The serializer appends into this instance rather than replacing it. Deserializing twice
        /// into the same object therefore doubles the entries, so each read needs a fresh object.
        /// </summary>
        private readonly List<FriendsContacts> _FriendsContactsList = new List<FriendsContacts>();
        [global::ProtoBuf.ProtoMember(2, Name=@"FriendsContactsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FriendsContacts> FriendsContactsList
        {
            get { return _FriendsContactsList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
