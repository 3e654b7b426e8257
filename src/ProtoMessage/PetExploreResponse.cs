/*
 * Lists explore entries alongside two counters: a repeated PetExplore at tag 2, totalNum at tag 3
 * and surplusNum at tag 4. The list has no setter, so both building and decoding go through the
 * one list instance created with the object. The counters are independent ints, and nothing here
 * ties them to the list's count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetExploreResponse")]
    public class PetExploreResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.PetExploreRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.PetExploreRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each element is written as its own length-prefixed tag-2 record. Merging a payload into
        /// an already filled instance appends to this list and keeps the old entries.
        /// </summary>
        private readonly List<PetExplore> _petExploreList = new List<PetExplore>();
        [global::ProtoBuf.ProtoMember(2, Name=@"petExploreList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetExplore> petExploreList
        {
            get { return _petExploreList; }
        }
        /// <summary>
        /// This value is not derived from petExploreList.Count; it is whatever the sender set, and
        /// 0 is omitted on the wire.
        /// </summary>
        private int _totalNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int totalNum
        {
            get { return _totalNum; }
            set { _totalNum = value; }
        }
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
