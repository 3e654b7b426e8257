/*
 * Protobuf-net request under ReqUpdateFeriendsGroup that edits one group. It carries a 64-bit
 * group id, two lists of player ids to add and remove, and a group name. The lists are get-only
 * and created with the object, so deserialization appends into them rather than replacing them,
 * and each repeated tag adds one entry.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpdateFeriendsGroupMessage")]
    public class ReqUpdateFeriendsGroupMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqUpdateFeriendsGroup;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqUpdateFeriendsGroup)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _moveGroupID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"moveGroupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long moveGroupID
        {
            get { return _moveGroupID; }
            set { _moveGroupID = value; }
        }
        /// <summary>
        /// Readonly, so the reference never changes and callers fill it with Add. Without IsPacked,
        /// each id is written with its own tag 3 header; for example, three ids produce three tag 3
        /// fields.
        /// </summary>
        private readonly List<long> _newPlayerId = new List<long>();
        [global::ProtoBuf.ProtoMember(3, Name=@"newPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> newPlayerId
        {
            get { return _newPlayerId; }
        }
        private readonly List<long> _reducePlayerId = new List<long>();
        [global::ProtoBuf.ProtoMember(4, Name=@"reducePlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> reducePlayerId
        {
            get { return _reducePlayerId; }
        }
        /// <summary>
        /// Starts as an empty string, which matches the default and is therefore not sent.
        /// </summary>
        private string _groupName = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
