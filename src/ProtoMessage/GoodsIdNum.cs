/*
 * Pairs a modelId with a num as two varint fields, with no msgID of its own.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoodsIdNum")]
    public class GoodsIdNum : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A pair with modelId 1001 and num 0 writes only field 1, because 0 is the default. That
        /// gives 0x08, then 0xE9 0x07 for 1001.
        /// </summary>
        private int _modelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
