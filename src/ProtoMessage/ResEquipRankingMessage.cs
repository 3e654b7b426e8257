/*
 * Describes a protobuf-net contract holding a list of EquipRanking entries, several scalar fields
 * and an optional myRanking entry. Scalars at their defaults are omitted on write. The list is
 * written as one tag-2 record per element. Nested entries are serialized by their own EquipRanking
 * contract, and unknown tags read from input are held in the extension object and written back
 * out.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEquipRankingMessage")]
    public class ResEquipRankingMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResEquipRanking;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResEquipRanking)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so the list is never null. protobuf-net adds decoded elements
        /// to this instance, which means deserializing into an existing object appends to what is
        /// already there. An empty list writes nothing.
        /// </summary>
        private readonly List<EquipRanking> _rankingList = new List<EquipRanking>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rankingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipRanking> rankingList
        {
            get { return _rankingList; }
        }
        /// <summary>
        /// Starts as an empty string that matches its DefaultValue, so an empty time is omitted and
        /// reads back as empty.
        /// </summary>
        private string _time = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }
        private int _size;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _typeTab;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"typeTab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int typeTab
        {
            get { return _typeTab; }
            set { _typeTab = value; }
        }
        /// <summary>
        /// Null means absent. Nothing is written under tag 7 and a reader leaves the field null, so
        /// code using myRanking has to allow for null.
        /// </summary>
        private EquipRanking _myRanking = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"myRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public EquipRanking myRanking
        {
            get { return _myRanking; }
            set { _myRanking = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
