/*
 * Carries a repeated HotKey list on tag 2 under message id ResPlayerHotkeyOne, read and written by
 * protobuf-net. The contract accepts any number of entries, including none.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerHotkeyOneMessage")]
    public class ResPlayerHotkeyOneMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResPlayerHotkeyOne;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPlayerHotkeyOne)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Readonly, so it is never null. The deserializer appends to it, so reusing an instance
        /// mixes old and new keys.
        /// </summary>
        private readonly List<HotKey> _hotKey = new List<HotKey>();
        [global::ProtoBuf.ProtoMember(2, Name=@"hotKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HotKey> hotKey
        {
            get { return _hotKey; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
