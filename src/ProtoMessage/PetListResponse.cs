/*
 * Returns pet data: full PetInfo records at tag 2, two repeated long lists (petId at tag 3 and
 * petIdPrepare at tag 4), and a gridMaxNum count at tag 5. The three lists are filled
 * independently. Nothing here checks that ids in petId or petIdPrepare match a PetInfo entry, or
 * that any count stays within gridMaxNum.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetListResponse")]
    public class PetListResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetListRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetListRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly List<PetInfo> _petInfo = new List<PetInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"petInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetInfo> petInfo
        {
            get { return _petInfo; }
        }
        /// <summary>
        /// The list is declared without IsPacked, so protobuf-net writes each id as its own tag-3
        /// varint rather than as one packed block.
        /// </summary>
        private readonly List<long> _petId = new List<long>();
        [global::ProtoBuf.ProtoMember(3, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> petId
        {
            get { return _petId; }
        }
        /// <summary>
        /// This is a separate list at tag 4. The same long may appear in both petId and
        /// petIdPrepare, because nothing here keeps the two sets disjoint.
        /// </summary>
        private readonly List<long> _petIdPrepare = new List<long>();
        [global::ProtoBuf.ProtoMember(4, Name=@"petIdPrepare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> petIdPrepare
        {
            get { return _petIdPrepare; }
        }
        /// <summary>
        /// This value is not computed from any list, and 0 is omitted on write.
        /// </summary>
        private int _gridMaxNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gridMaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gridMaxNum
        {
            get { return _gridMaxNum; }
            set { _gridMaxNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
