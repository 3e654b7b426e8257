/*
 * Returns a single integer result under MID.ResTalentNodeLevelupResult as a protobuf-net contract.
 * Unknown incoming fields are kept in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTalentNodeLevelupResultMessage")]
    public class ResTalentNodeLevelupResultMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResTalentNodeLevelupResult;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResTalentNodeLevelupResult)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Zero is the default and is never written, so a result of 0 and a missing result read
        /// back the same. A result of 2 is written as key 0x10 then 0x02.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
