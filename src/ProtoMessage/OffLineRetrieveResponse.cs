/*
 * Declares the protobuf-net reply tagged MID.OffLineRetrieveRes, with three long counters in
 * fields 2 to 4 and a repeated list of OffLineRetrieve records in field 5. Counters equal to 0 are
 * omitted and the list writes one nested message per element, so a freshly built reply with no
 * entries serializes to nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OffLineRetrieveResponse")]
    public class OffLineRetrieveResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.OffLineRetrieveRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.OffLineRetrieveRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// offLineExp and offLineExperience are separate fields 2 and 3 holding separate values;
        /// nothing in this class keeps them in step.
        /// </summary>
        private long _offLineExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"offLineExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long offLineExp
        {
            get { return _offLineExp; }
            set { _offLineExp = value; }
        }
        private long _offLineExperience;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"offLineExperience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long offLineExperience
        {
            get { return _offLineExperience; }
            set { _offLineExperience = value; }
        }
        private long _layerHighMax;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"layerHighMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long layerHighMax
        {
            get { return _layerHighMax; }
            set { _layerHighMax = value; }
        }
        /// <summary>
        /// Getter-only and never null; decoding appends each field-5 entry in order, so three
        /// entries on the wire give Count 3, each an OffLineRetrieve holding its own id, modelId
        /// and endTime.
        /// </summary>
        private readonly List<OffLineRetrieve> _offLineRetrieve = new List<OffLineRetrieve>();
        [global::ProtoBuf.ProtoMember(5, Name=@"offLineRetrieve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OffLineRetrieve> offLineRetrieve
        {
            get { return _offLineRetrieve; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
