/*
 * Response message that pairs the identifier with a repeated list of Achievement sub-messages
 * under tag 2. The class is not partial, so all of its members are the ones shown.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementListResponse")]
    public class AchievementListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.AchievementListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.AchievementListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is created once and has no setter. protobuf-net appends decoded elements to
        /// this same instance, so merging into an existing object adds to what it already holds. An
        /// empty list writes nothing and reads back empty, never null.
        /// </summary>
        private readonly List<Achievement> _achievementList = new List<Achievement>();
        [global::ProtoBuf.ProtoMember(2, Name=@"achievementList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Achievement> achievementList
        {
            get { return _achievementList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
