/*
 * Protobuf-net contract for MapInstanceNavigationResponse with msgID at tag 1, a repeated
 * ConditionInfo list at tag 2 and a repeated int list at tag 3.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceNavigationResponse")]
    public class MapInstanceNavigationResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceNavigationRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceNavigationRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// progress holds ConditionInfo records; each is a tag 2 length-delimited entry appended on
        /// read into this list, which is created up front.
        /// </summary>
        private readonly List<ConditionInfo> _progress = new List<ConditionInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConditionInfo> progress
        {
            get { return _progress; }
        }
        /// <summary>
        /// Not marked packed, so every id is written with its own key: ids 3 and 7 encode as 0x18
        /// 0x03 0x18 0x07, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _hideBossId = new List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"hideBossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> hideBossId
        {
            get { return _hideBossId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
