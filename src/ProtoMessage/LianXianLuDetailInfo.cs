/*
 * Pairs a config id with an integer status as two optional varints. Zero is the default for both,
 * so zero values are not transmitted and absent fields decode as zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuDetailInfo")]
    public class LianXianLuDetailInfo : global::ProtoBuf.IExtensible
    {
        private int _configId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        /// <summary>
        /// Uses key 0x10: status = 2 encodes as 0x10 0x02, whereas status = 0 adds nothing. A
        /// receiver must therefore treat zero and absent alike.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
