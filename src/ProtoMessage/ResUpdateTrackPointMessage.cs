/*
 * Sends one TrackPoint under MID.ResUpdateTrackPoint as a protobuf-net contract. The track point
 * list message carries the same element type in a list.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUpdateTrackPointMessage")]
    public class ResUpdateTrackPointMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResUpdateTrackPoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResUpdateTrackPoint)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Holds one TrackPoint, not a List. It is written length-delimited as field 2 only when
        /// non-null, and a reader gets null when field 2 is missing.
        /// </summary>
        private TrackPoint _list = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TrackPoint list
        {
            get { return _list; }
            set { _list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
