/*
 * Defines a nested record of mapId, status and hasAward under tags 1 to 3. It has no message ID
 * and is sent only as an item in LianXianLuMapInfoResponse's list. Zero and false are omitted and
 * read back as such.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuMapInfo")]
    public class LianXianLuMapInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// TwosComplement varint: values 0 to 127 take one byte, while negatives take ten.
        /// </summary>
        private int _mapId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Only true is written, as a one-byte varint, because false matches the default.
        /// </summary>
        private bool _hasAward;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasAward
        {
            get { return _hasAward; }
            set { _hasAward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
