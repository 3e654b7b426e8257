/*
 * Declares the protobuf-net request tagged MID.ModifyReq, carrying a mapId, a nested AbsInfo, a
 * repeated list of PetAbsInfo and a long robotId. Scalars are sent only when they differ from
 * zero, absInfos only when it is not null, and petAbsInfos writes one field-4 entry per element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyRequest")]
    public class ModifyRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ModifyReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ModifyReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _mapId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        /// <summary>
        /// Null until assigned; readers must check for null, because a request without field 3
        /// leaves it unset after decoding.
        /// </summary>
        private AbsInfo _absInfos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"absInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AbsInfo absInfos
        {
            get { return _absInfos; }
            set { _absInfos = value; }
        }
        /// <summary>
        /// Getter-only and created with the instance, so the list is never null; decoding appends
        /// to it, leaving an empty list when no field 4 is present.
        /// </summary>
        private readonly List<PetAbsInfo> _petAbsInfos = new List<PetAbsInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"petAbsInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetAbsInfo> petAbsInfos
        {
            get { return _petAbsInfos; }
        }
        /// <summary>
        /// A robotId of 0 is the default and is omitted, so 0 and a missing field 5 read back the
        /// same.
        /// </summary>
        private long _robotId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"robotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long robotId
        {
            get { return _robotId; }
            set { _robotId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
