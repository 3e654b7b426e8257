/*
 * Reply with msgID, an int result, a firstAward flag and a repeated list of ItemAttribute entries
 * in field 4. The scalar fields are skipped on the wire when they hold their defaults. The list is
 * written as one field-4 record per element, so its order on the wire follows the list order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlagBattleFinshRespnose")]
    public class FlagBattleFinshRespnose : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.FlagBattleFinshRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FlagBattleFinshRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// false is the default and is not written. true goes out as key 0x18 followed by 0x01.
        /// </summary>
        private bool _firstAward;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"firstAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool firstAward
        {
            get { return _firstAward; }
            set { _firstAward = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills it by adding items.
        /// Deserializing into an object that already holds items appends to them instead of
        /// replacing them, and an empty list writes nothing.
        /// </summary>
        private readonly List<ItemAttribute> _itemAttribute = new List<ItemAttribute>();
        [global::ProtoBuf.ProtoMember(4, Name=@"itemAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemAttribute> itemAttribute
        {
            get { return _itemAttribute; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
