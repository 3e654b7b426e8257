/*
 * Groups one TrackPointType with a list of TrackPointInfo values as a protobuf-net message. The
 * type starts at the enum's default and is then omitted, and the info entries are repeated under
 * tag 2.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrackPoint")]
    public class TrackPoint : global::ProtoBuf.IExtensible
    {
        private TrackPointType _type = default(TrackPointType);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(TrackPointType))]
        public TrackPointType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The list is readonly and getter-only, so deserialization adds items to the existing
        /// list; an empty list writes nothing.
        /// </summary>
        private readonly List<TrackPointInfo> _info = new List<TrackPointInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TrackPointInfo> info
        {
            get { return _info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
