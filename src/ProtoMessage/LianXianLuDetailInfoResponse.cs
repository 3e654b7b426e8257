/*
 * Answers the details request with a list of LianXianLuDetailInfo entries and three integers:
 * finshCount, allCount and difficultyAwardStatus. The list is repeated field 2, and the integers
 * are optional varints skipped at zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuDetailInfoResponse")]
    public class LianXianLuDetailInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.LianXianLuDetailInfoRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.LianXianLuDetailInfoRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly with no setter, so protobuf-net appends decoded entries to this instance's
        /// list, and decoding twice into one object accumulates entries. Each entry is written as
        /// its own length-delimited record under key 0x12, and an empty list writes nothing. An
        /// entry whose fields are all zero costs two bytes, 0x12 0x00.
        /// </summary>
        private readonly List<LianXianLuDetailInfo> _info = new List<LianXianLuDetailInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LianXianLuDetailInfo> info
        {
            get { return _info; }
        }
        /// <summary>
        /// finshCount and allCount use keys 0x18 and 0x20, so finshCount = 3 encodes as 0x18 0x03.
        /// </summary>
        private int _finshCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int finshCount
        {
            get { return _finshCount; }
            set { _finshCount = value; }
        }
        private int _allCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"allCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int allCount
        {
            get { return _allCount; }
            set { _allCount = value; }
        }
        private int _difficultyAwardStatus;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"difficultyAwardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficultyAwardStatus
        {
            get { return _difficultyAwardStatus; }
            set { _difficultyAwardStatus = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
