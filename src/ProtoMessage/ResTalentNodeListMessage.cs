/*
 * Bundles a list of TalentNode entries with the integer skillTalentReset and the string
 * equalOrderStr, under MID.ResTalentNodeList, as a protobuf-net contract. Scalar fields are
 * skipped while they equal their declared defaults. node_list is written element by element as
 * field 4, in the sender's order.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTalentNodeListMessage")]
    public class ResTalentNodeListMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResTalentNodeList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResTalentNodeList)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// A plain varint. Zero is omitted, and a negative value would cost ten bytes on the wire.
        /// </summary>
        private int _skillTalentReset;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillTalentReset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillTalentReset
        {
            get { return _skillTalentReset; }
            set { _skillTalentReset = value; }
        }
        /// <summary>
        /// This string is field 3 here, but the single-node level-up message carries the same-named
        /// string as field 2. Code that maps between the two must not assume matching tags.
        /// </summary>
        private string _equalOrderStr = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equalOrderStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string equalOrderStr
        {
            get { return _equalOrderStr; }
            set { _equalOrderStr = value; }
        }
        /// <summary>
        /// Each TalentNode is a separate length-delimited field 4 entry, so three nodes produce
        /// three keys of 0x22. On read they are appended to this list in stream order.
        /// </summary>
        private readonly List<TalentNode> _node_list = new List<TalentNode>();
        [global::ProtoBuf.ProtoMember(4, Name=@"node_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TalentNode> node_list
        {
            get { return _node_list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
