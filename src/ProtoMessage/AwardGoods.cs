/*
 * One goods line inside an Award: a model id in tag 1 and a quantity in tag 2, both as signed
 * varints.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "AwardGoods")]
    public class AwardGoods: IExtensible
    {

        private int _modelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        /// <summary>
        /// A 64-bit count, unlike the 32-bit counts in Award. Zero matches the DefaultValue and is
        /// not written, and a negative value costs ten bytes on the wire.
        /// </summary>
        private long _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long num
        {
            get { return _num; }
            set { _num = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
