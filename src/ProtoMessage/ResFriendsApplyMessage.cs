/*
 * Declares a protobuf-net contract carrying a message id and a list of Friends entries. Each entry
 * is written as its own length-delimited record under tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFriendsApplyMessage")]
    public class ResFriendsApplyMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResFriendsApply;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResFriendsApply)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly with no setter, so the list always exists. Reading fills it by Add, and an
        /// empty list serializes to nothing.
        /// </summary>
        private readonly List<Friends> _applyList = new List<Friends>();
        [global::ProtoBuf.ProtoMember(2, Name=@"applyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Friends> applyList
        {
            get { return _applyList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
