/*
 * Carries one TalentNode and an equalOrderStr string under MID.ResTalentNodeLevelup as a
 * protobuf-net contract. The string is field 2 and the node is a nested message written
 * length-delimited as field 3. Either can be absent on the wire.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTalentNodeLevelupMessage")]
    public class ResTalentNodeLevelupMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResTalentNodeLevelup;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResTalentNodeLevelup)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Empty by default and omitted while empty. The content is passed through as is; nothing
        /// here parses it.
        /// </summary>
        private string _equalOrderStr = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equalOrderStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string equalOrderStr
        {
            get { return _equalOrderStr; }
            set { _equalOrderStr = value; }
        }
        /// <summary>
        /// Stays null until it is set or read. A stream without field 3 leaves it null, so readers
        /// must check it before use.
        /// </summary>
        private TalentNode _node = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"node", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TalentNode node
        {
            get { return _node; }
            set { _node = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
