/*
 * Pairs a position with a config id as a protobuf-net message, both written as varints under tags
 * 1 and 2. A value left at zero matches its DefaultValue and is skipped, so a node with position 0
 * and config 0 encodes to no bytes.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentNode")]
    public class TalentNode : global::ProtoBuf.IExtensible
    {
        private int _position;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _configId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields with unknown tags are kept in extensionObject, which is created only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
