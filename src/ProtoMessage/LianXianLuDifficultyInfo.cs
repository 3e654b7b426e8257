/*
 * Defines one protobuf-net message with three int fields and a bool under tags 1 to 4. It has no
 * message ID of its own, so it only travels nested, as the items of the list in
 * LianXianLuDifficultyInfoResponse. A field that holds its zero default is left off the wire, and
 * the reader then keeps that zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LianXianLuDifficultyInfo")]
    public class LianXianLuDifficultyInfo : global::ProtoBuf.IExtensible
    {
        private int _difficulty;
        /// <summary>
        /// Tag numbers, not property names, fix the wire layout. Renaming a property is harmless,
        /// but renumbering breaks the reading of data already written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private int _finshCount;
        /// <summary>
        /// TwosComplement writes a plain varint, so 300 takes two bytes while a negative such as -1
        /// takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int finshCount
        {
            get { return _finshCount; }
            set { _finshCount = value; }
        }
        private int _allCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"allCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int allCount
        {
            get { return _allCount; }
            set { _allCount = value; }
        }
        private bool _hasAward;
        /// <summary>
        /// False equals the default and is skipped; true goes out as a one-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hasAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasAward
        {
            get { return _hasAward; }
            set { _hasAward = value; }
        }
        /// <summary>
        /// Keeps fields under tags this class does not declare, so a read followed by a rewrite
        /// passes them on. With createIfMissing false the call returns null when none were stored.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
