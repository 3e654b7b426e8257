/*
 * Defines a nested record of a long id and two ints, modelId and amount, under tags 1 to 3, laid
 * out like LingYuan. Only System.ComponentModel is imported, and every ProtoBuf type is written
 * fully qualified, so the code does not depend on a ProtoBuf using directive.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LingYuanCountChange")]
    public class LingYuanCountChange : global::ProtoBuf.IExtensible
    {
        private long _id;
        /// <summary>
        /// Tag numbers fix the layout. Renaming the property is harmless, but renumbering breaks
        /// data already encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _modelId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private int _amount;
        /// <summary>
        /// Amount 0 is omitted. A negative amount such as -1 is still sent, taking ten bytes as a
        /// TwosComplement varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
