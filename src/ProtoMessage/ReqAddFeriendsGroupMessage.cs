/*
 * A request message with msgID preset to MID.ReqAddFeriendsGroup, a group name and a repeated list
 * of 64-bit player ids.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAddFeriendsGroupMessage")]
    public class ReqAddFeriendsGroupMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqAddFeriendsGroup;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqAddFeriendsGroup)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private string _groupName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        /// <summary>
        /// The list is readonly and getter-only, so protobuf-net adds decoded ids to this existing
        /// list. Merging into a used instance appends instead of replacing, and callers fill the
        /// list with Add.
        /// </summary>
        private readonly List<long> _playerId = new List<long>();
        /// <summary>
        /// The list is not packed, so every id is written with its own key byte, (3 &lt;&lt; 3) | 0
        /// = 24, before its varint. Three ids therefore cost three key bytes, and an empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> playerId
        {
            get { return _playerId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
