/*
 * Request message naming one track point by a long id, an integer modelID and a TrackPointType,
 * mapped by protobuf-net to fields 1 to 4. Unknown fields are preserved for round trips.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqClickTrackPointEndMessage")]
    public class ReqClickTrackPointEndMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so field 1 is left off the wire, and receivers see
        /// MID.ReqClickTrackPointEnd from the initializer.
        /// </summary>
        private MID _msgID = MID.ReqClickTrackPointEnd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqClickTrackPointEnd)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Written as a plain varint, so id = 300 goes out as key 0x10 then 0xAC 0x02. A negative
        /// id takes ten bytes, and zero is not written at all.
        /// </summary>
        private long _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _modelID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }
        /// <summary>
        /// Sent as the enum's numeric value in varint form. The value 0 equals the default and is
        /// omitted.
        /// </summary>
        private TrackPointType _type = default(TrackPointType);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(TrackPointType))]
        public TrackPointType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
