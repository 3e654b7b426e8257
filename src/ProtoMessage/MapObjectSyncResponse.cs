/*
 * Encodes a reply that pairs one long id with an optional AbsInfo, an ordered list of Vector3
 * paths and a list of PetAbsInfo entries, under tags 1 to 5. Scalars at their defaults and a null
 * absInfos are left out. The two lists are readonly, exist from construction, and are filled in
 * place when a message is read. Empty lists add no bytes, so a minimal message may carry only the
 * id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 进入附近地图对象广播
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapObjectSyncResponse")]
    [Serializable]
    public class MapObjectSyncResponse : global::ProtoBuf.IExtensible
    {
        public MapObjectSyncResponse() {}
        
        /// <summary>
        /// Preset to MID.MapObjectSyncRes, which matches the DefaultValue, so it is written only
        /// when changed.
        /// </summary>
        private MID _msgID = MID.MapObjectSyncRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapObjectSyncRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Optional here, unlike MapObject.id. An id of 0 is not written, and a reader cannot tell
        /// it from an absent id.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Holds one AbsInfo despite its plural name. Null means tag 3 is absent.
        /// </summary>
        private AbsInfo _absInfos = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"absInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AbsInfo absInfos
        {
            get { return _absInfos; }
            set { _absInfos = value; }
        }
        /// <summary>
        /// Each Vector3 is written as a separate tag 3-length-prefixed record under tag 4, in list
        /// order. The reader appends them in the order received, so the sequence is kept.
        /// </summary>
        private readonly List<Vector3> _paths = new List<Vector3>();
        [global::ProtoBuf.ProtoMember(4, Name = @"paths", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Vector3> paths
        {
            get { return _paths; }
        }
        /// <summary>
        /// Readonly list filled in place on read. Each PetAbsInfo is a separate tag 5 record, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<PetAbsInfo> _petAbsInfos = new List<PetAbsInfo>();
        [global::ProtoBuf.ProtoMember(5, Name = @"petAbsInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetAbsInfo> petAbsInfos
        {
            get { return _petAbsInfos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
