/*
 * Protobuf-net contract for MapInstanceFinishResponse holding msgID, an int modelID, a bool
 * success and a repeated RewardRecord list at tags 1 to 4. Scalars equal to their defaults are
 * omitted, so a reader of a payload carrying only rewards sees modelID 0 and success false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceFinishResponse")]
    public class MapInstanceFinishResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceFinishRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceFinishRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _modelID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        /// <summary>
        /// A bool is a one-byte varint: true at tag 3 is the bytes 0x18 0x01, and false is never
        /// written.
        /// </summary>
        private bool _success;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        /// <summary>
        /// Created up front and getter-only. Each RewardRecord is its own tag 4 record appended on
        /// read, and an empty list produces no bytes.
        /// </summary>
        private readonly List<RewardRecord> _rewardRecords = new List<RewardRecord>();
        [global::ProtoBuf.ProtoMember(4, Name=@"rewardRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RewardRecord> rewardRecords
        {
            get { return _rewardRecords; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
