/*
 * Defines a nested record of an int modelId and a nested NirvanaAttr under tags 1 and 2. The attr
 * record is sent length-prefixed only when it is non-null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LingYuanLevel")]
    public class LingYuanLevel : global::ProtoBuf.IExtensible
    {
        private int _modelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private NirvanaAttr _attr;
        /// <summary>
        /// A null attr is skipped on write and stays null on read. A set instance is written even
        /// when its own fields are all defaults, and then reads back non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public NirvanaAttr attr
        {
            get { return _attr; }
            set { _attr = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
