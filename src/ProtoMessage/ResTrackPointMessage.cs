/*
 * Delivers a list of TrackPoint entries under MID.ResTrackPoint as a protobuf-net contract, with
 * no other payload.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTrackPointMessage")]
    public class ResTrackPointMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResTrackPoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResTrackPoint)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Each TrackPoint is a length-delimited field 2 entry with key 0x12. The list is created
        /// with the object, so an empty list writes nothing and reads back empty, not null.
        /// </summary>
        private readonly List<TrackPoint> _list = new List<TrackPoint>();
        [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TrackPoint> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
