/*
 * Returns, for one model id, an end time as a 64-bit integer and an add rate. All are optional
 * varints that are left off the wire at zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JuLingPillTimeResponse")]
    public class JuLingPillTimeResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.JuLingPillTimeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.JuLingPillTimeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// modelId uses key 0x10 and is skipped when zero.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// A long keeps values beyond the 32-bit range. Zero is the default and is omitted, so a
        /// decoded zero also stands for an absent field, and a negative value always takes ten
        /// bytes.
        /// </summary>
        private long _endTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// Uses key 0x20, so addRate = 150 encodes as 0x20 0x96 0x01.
        /// </summary>
        private int _addRate;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int addRate
        {
            get { return _addRate; }
            set { _addRate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
