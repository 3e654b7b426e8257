/*
 * Groups contacts under a groupID and a groupingName, with a repeated list of Friends entries.
 * Each entry is written as its own length-prefixed field-3 record.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendsContacts")]
    public class FriendsContacts : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A groupID of 0 and an empty groupingName are both omitted as defaults, and both read
        /// back as those defaults.
        /// </summary>
        private long _groupID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long groupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }
        private string _groupingName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string groupingName
        {
            get { return _groupingName; }
            set { _groupingName = value; }
        }
        /// <summary>
        /// The getter-only list is filled by adding, so decoding into a reused object appends. An
        /// empty group writes no field 3 at all and reads back as an empty list.
        /// </summary>
        private readonly List<Friends> _friendsList = new List<Friends>();
        [global::ProtoBuf.ProtoMember(3, Name=@"friendsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Friends> friendsList
        {
            get { return _friendsList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
