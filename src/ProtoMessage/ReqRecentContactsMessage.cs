/*
 * msgID is preset to MID.ReqRecentContacts, and the initializer matches its DefaultValue, so a
 * fresh instance serializes to an empty body and deserializes back to the same id.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRecentContactsMessage")]
    public class ReqRecentContactsMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqRecentContacts;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqRecentContacts)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Unknown tags read into this instance are kept here and written out again when the
        /// instance is reserialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
