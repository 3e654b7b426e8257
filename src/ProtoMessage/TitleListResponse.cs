/*
 * Returns titles under MID.AchieveTitleListRes. It holds a default msgID, which is left off the
 * wire while unchanged, and a repeated list of Title messages under tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleListResponse")]
    public class TitleListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.AchieveTitleListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.AchieveTitleListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is created once and exposed only by a getter, so a reader appends decoded
        /// titles to it, and an empty list sends nothing.
        /// </summary>
        private readonly List<Title> _titleList = new List<Title>();
        [global::ProtoBuf.ProtoMember(2, Name=@"titleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Title> titleList
        {
            get { return _titleList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
