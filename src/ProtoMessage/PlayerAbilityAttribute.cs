/*
 * Wraps a repeated list of BaseAttribute entries as one protobuf-net message, field 1, with no
 * scalar members.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerAbilityAttribute")]
    public class PlayerAbilityAttribute : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter. Decoding adds elements to it, an empty list
        /// writes nothing, and a caller changes it only through Add, Remove or Clear.
        /// </summary>
        private readonly List<BaseAttribute> _attr = new List<BaseAttribute>();
        [global::ProtoBuf.ProtoMember(1, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BaseAttribute> attr
        {
            get { return _attr; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
