/*
 * Preset to MID.ReqSearchPlayer, it carries one string, searchName, on tag 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSearchPlayerMessage")]
    public class ReqSearchPlayerMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqSearchPlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ReqSearchPlayer)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Written as a length-delimited UTF-8 field only when not empty. For example, "ab" encodes
        /// as 0x12 (2 &lt;&lt; 3 | 2) and 0x02, followed by the two character bytes. A multi-byte
        /// character makes the length prefix larger than the character count.
        /// </summary>
        private string _searchName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"searchName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string searchName
        {
            get { return _searchName; }
            set { _searchName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
