/*
 * Protobuf-net contract for MapInstanceInfoChangeResponse with msgID at tag 1 and one nested
 * MapInstanceInfo at tag 2, written as a length-delimited sub-message.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInstanceInfoChangeResponse")]
    public class MapInstanceInfoChangeResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.MapInstanceInfoChangeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapInstanceInfoChangeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Starts null with DefaultValue(null), so when no info is set tag 2 is not written and a
        /// reader gets null, which code reading mapInstanceInfo must handle. An info that is set
        /// but all zero still writes tag 2, as key 0x12 with length 0.
        /// </summary>
        private MapInstanceInfo _mapInstanceInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapInstanceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public MapInstanceInfo mapInstanceInfo
        {
            get { return _mapInstanceInfo; }
            set { _mapInstanceInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
