/*
 * Encodes a request whose only member is its ID. Because the ID starts at its DefaultValue, a
 * fresh request encodes as zero bytes. The message type is then identified by whatever carries it,
 * not by its own bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    /// 请求地图线路信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapLineInfoRequest")]
    [Serializable]
    public class MapLineInfoRequest : global::ProtoBuf.IExtensible
    {
        public MapLineInfoRequest() {}
        
        /// <summary>
        /// Starts as MID.MapLineInfoReq, equal to the DefaultValue, so it is written only when
        /// reassigned.
        /// </summary>
        private MID _msgID = MID.MapLineInfoReq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.MapLineInfoReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
