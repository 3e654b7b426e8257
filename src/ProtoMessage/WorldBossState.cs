/*
 * Defines the per-boss protobuf-net message carried in WorldBossInfoResponse.boss, with four
 * integer fields tagged 1 to 4 and a repeated WorldBossKiller list at tag 5. Zero-valued integers
 * match their DefaultValue and are skipped on write. An absent field reads back as zero, so a
 * receiver cannot tell a zero from a missing value.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossState")]
    public class WorldBossState : global::ProtoBuf.IExtensible
    {
        private int _bossId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _killNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }
        /// <summary>
        /// The key for tag 4 with varint wire type is (4&lt;&lt;3)|0 = 32, so lineNum 3 is sent as
        /// bytes 32, 3. A negative value takes ten bytes under TwosComplement.
        /// </summary>
        private int _lineNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lineNum
        {
            get { return _lineNum; }
            set { _lineNum = value; }
        }
        /// <summary>
        /// Each killer is written as a separate length-delimited field with key (5&lt;&lt;3)|2 =
        /// 42. Deserialization appends to this readonly list, so it is never null.
        /// </summary>
        private readonly List<WorldBossKiller> _killerInfo = new List<WorldBossKiller>();
        [global::ProtoBuf.ProtoMember(5, Name=@"killerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WorldBossKiller> killerInfo
        {
            get { return _killerInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
