/*
 * Protobuf-net contract MapInstanceInfo, which has no msgID of its own and appears as field 2 of
 * MapInstanceInfoChangeResponse. It packs eight numeric fields at tags 1 to 8: int modelID, the
 * 64-bit endTime and startTime, and the ints progress, layer, leaveTime, count and state. Each
 * starts at 0 with DefaultValue 0, so zero fields are omitted and a reader fills them back with 0.
 * Changing any default on one side only would make omitted fields decode to different values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceInfo")]
    public class MapInstanceInfo : global::ProtoBuf.IExtensible
    {
        private int _modelID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        /// <summary>
        /// endTime is declared before startTime, but tags fix the order on the wire, so endTime
        /// goes out at tag 2 and startTime at tag 3.
        /// </summary>
        private long _endTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// 64-bit varints grow with magnitude, one byte for every 7 bits of value; for example, a
        /// value needing 41 bits takes six bytes.
        /// </summary>
        private long _startTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private int _progress;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        private int _layer;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        /// <summary>
        /// leaveTime is an int, unlike endTime and startTime, so it tops out at 2147483647.
        /// </summary>
        private int _leaveTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int leaveTime
        {
            get { return _leaveTime; }
            set { _leaveTime = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// state at tag 8 is the last field: its key byte is 0x40, and a state of 0 is left off the
        /// wire.
        /// </summary>
        private int _state;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
