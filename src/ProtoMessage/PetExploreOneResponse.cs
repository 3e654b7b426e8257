/*
 * Carries the result for a single explore entry: a nested PetExplore message at tag 2, an int
 * status at tag 3 and an int surplusNum at tag 4. Each field is written only when it differs from
 * its declared default. A null petExplore or zero counters add nothing to the payload and come
 * back as null or zero after decoding.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetExploreOneResponse")]
    public class PetExploreOneResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetExploreOneRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetExploreOneRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// This nested message defaults to null. Code reading a response must handle petExplore
        /// being null whenever tag 2 was absent.
        /// </summary>
        private PetExplore _petExplore;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petExplore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PetExplore petExplore
        {
            get { return _petExplore; }
            set { _petExplore = value; }
        }
        /// <summary>
        /// Zero is both the default and what an omitted tag decodes to, so status 0 cannot be told
        /// apart from a status that was not sent.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Uses the same optional-int encoding as status. Tag 4 matches the surplusNum tag in
        /// PetExploreResponse.
        /// </summary>
        private int _surplusNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"surplusNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int surplusNum
        {
            get { return _surplusNum; }
            set { _surplusNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
