/*
 * Wraps a single GoodsIdNum message as an optional length-delimited field. When numChange is null
 * nothing is written, and an encoded instance with no payload decodes with numChange left null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemNumChange")]
    public class ItemNumChange : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Callers must check for null before reading the nested values.
        /// </summary>
        private GoodsIdNum _numChange;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"numChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GoodsIdNum numChange
        {
            get { return _numChange; }
            set { _numChange = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
